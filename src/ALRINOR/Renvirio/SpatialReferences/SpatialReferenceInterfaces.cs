/*
 * Wraps native spatial-reference interfaces exported by the SpatialReferences library as managed
 * classes, each tagged with its interface GUID. Each method calls a flat exported function whose
 * first argument is the wrapped interface pointer m_ip, and turns a negative HRESULT into a
 * COMException. Properties instead go through GetProperty and SetProperty delegates bound to the
 * matching native getter or setter. Interface pointers that come back are wrapped with
 * GetInstance, and explicit conversion operators move between interfaces of one native object
 * through QueryInterface. A datum transformation set hands out an enumerator of datum
 * transformations, which can be cast to Bursa-Wolf, Molodensky-Badekas or grid-based views, and a
 * grid-based view points at a model that can also be kept in a model collection.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

// ReSharper disable once CheckNamespace
namespace ALRINOR.Renvirio.SpatialReferences
{
    /// <summary>
    /// Grid model wrapper. Every property is read through a native getter on each access, with no
    /// caching in this class. Dataset is the only property that can be written.
    /// </summary>
    [Guid("D0707469-4951-4FEB-823A-8FFCE2FDAD09")]
    public class IGridBasedTransformationModel : ComObject<IGridBasedTransformationModel>
{
public string Name { get { return this.GetProperty(new dlgGetStringProperty(IGridBasedTransformationModel_get_Name)); } }
public string Description { get { return this.GetProperty(new dlgGetStringProperty(IGridBasedTransformationModel_get_Description)); } }
/// <summary>
/// The native int is cast straight to the enum, so a value outside the declared members comes
/// through as an unnamed enum value rather than as an error.
/// </summary>
public alrinorGridBasedTransformationModelType Type { get { return (alrinorGridBasedTransformationModelType) this.GetProperty(new dlgGetIntProperty(IGridBasedTransformationModel_get_Type)); } }
/// <summary>
/// The native getter returns the creation time as a double, which DateTimeExtensions.FromOADate
/// converts to a DateTime.
/// </summary>
public DateTime Created { get { return DateTimeExtensions.FromOADate(this.GetProperty(new dlgGetDoubleProperty(IGridBasedTransformationModel_get_Created))); } }
/// <summary>
/// The setter marshals value as a BSTR. A later read asks the native side again, so it returns
/// whatever the native object kept, not the string that was passed in.
/// </summary>
public string Dataset
{ set { this.SetProperty(new dlgSetStringProperty(IGridBasedTransformationModel_put_Dataset), value); }
get { return this.GetProperty(new dlgGetStringProperty(IGridBasedTransformationModel_get_Dataset)); }}
public alrinorCoordinateSystemType CoordinateSystemType { get { return (alrinorCoordinateSystemType) this.GetProperty(new dlgGetIntProperty(IGridBasedTransformationModel_get_CoordinateSystemType)); } }
/// <summary>
/// The out bool uses default marshalling, a 4-byte Win32 BOOL, so the native export must write a
/// full int-sized value.
/// </summary>
public bool IsValid()
{
bool __R;
int hr = IGridBasedTransformationModel_IsValid(this.m_ip, out __R);
// Only negative HRESULTs throw. A non-negative code such as S_FALSE (1) returns __R as the native
// side left it, and here it cannot be told apart from S_OK.
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
return __R;
}
public bool IsBasedOnLocalEllipsoid()
{
bool __R;
int hr = IGridBasedTransformationModel_IsBasedOnLocalEllipsoid(this.m_ip, out __R);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
return __R;
}
/// <summary>
/// XY is passed as a pointer to its first element with no length. The array must hold at least as
/// many doubles as the native function reads, and a null array reaches it as a null pointer.
/// </summary>
public void InterpolateOffsets(double[] XY, out double dX, out double dY)
{
int hr = IGridBasedTransformationModel_InterpolateOffsets(this.m_ip, XY, out dX, out dY);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
}
/// <summary>
/// Asks the object behind an IDataModificationEvent for this interface through QueryInterface. A
/// null source gives null without any native call.
/// </summary>
public static explicit operator IGridBasedTransformationModel(IDataModificationEvent i) { return i != null ? i.QueryInterface<IGridBasedTransformationModel>() : null; }
/// <summary>
/// BStr out parameters are copied into managed strings by the marshaler, which frees the native
/// BSTR. Each entry point is bound by its exported name, so declaration order here does not matter.
/// </summary>
[DllImport("SpatialReferences")] static extern int IGridBasedTransformationModel_get_Name(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out String strName);
[DllImport("SpatialReferences")] static extern int IGridBasedTransformationModel_get_Description(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out String strDescription);
[DllImport("SpatialReferences")] static extern int IGridBasedTransformationModel_get_Type(IntPtr ipI, out int eType);
[DllImport("SpatialReferences")] static extern int IGridBasedTransformationModel_get_Created(IntPtr ipI, out double dtCreated);
[DllImport("SpatialReferences")] static extern int IGridBasedTransformationModel_put_Dataset(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] String strDataset);
[DllImport("SpatialReferences")] static extern int IGridBasedTransformationModel_get_Dataset(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out String strDataset);
[DllImport("SpatialReferences")] static extern int IGridBasedTransformationModel_get_CoordinateSystemType(IntPtr ipI, out int eCoordinateSystemType);
[DllImport("SpatialReferences")] static extern int IGridBasedTransformationModel_IsValid(IntPtr ipI, out bool bIsValid);
[DllImport("SpatialReferences")] static extern int IGridBasedTransformationModel_IsBasedOnLocalEllipsoid(IntPtr ipI, out bool bBasedOnLocalEllipsoid);
[DllImport("SpatialReferences")] static extern int IGridBasedTransformationModel_InterpolateOffsets(IntPtr ipI, [MarshalAs(UnmanagedType.LPArray)] double[] XY, out double dX, out double dY);
}

/// <summary>
/// Collection of grid models that is addressable by zero-or-more-based index (range set natively)
/// and by name. Count is read natively on each access.
/// </summary>
[Guid("BEE4DA4C-54AA-49F4-8975-FF5C8317BA86")]
public class IGridBasedTransformationModels : ComObject<IGridBasedTransformationModels>
{
public int Count { get { return this.GetProperty(new dlgGetIntProperty(IGridBasedTransformationModels_get_Count)); } }
/// <summary>
/// Model.m_ip is read directly, so a null Model throws NullReferenceException before the native
/// call. Only the raw pointer crosses over, not the managed wrapper.
/// </summary>
public void AddModel(IGridBasedTransformationModel Model)
{
int hr = IGridBasedTransformationModels_AddModel(this.m_ip, Model.m_ip);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
}
/// <summary>
/// The name is sent as a BSTR. If the name matches nothing, the outcome depends on the native code:
/// only a negative code throws here.
/// </summary>
public void DeleteModel(String Name)
{
int hr = IGridBasedTransformationModels_DeleteModel(this.m_ip, Name);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
}
/// <summary>
/// The HRESULT is checked before wrapping, so a failed call never wraps ipModel. On success the
/// pointer is passed to GetInstance, the same way GetModelByName does it.
/// </summary>
public IGridBasedTransformationModel get_Model(int Index)
{
IntPtr ipModel;
int hr = IGridBasedTransformationModels_get_Model(this.m_ip, Index, out ipModel);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
return ComObject<IGridBasedTransformationModels>.GetInstance<IGridBasedTransformationModel>(ipModel, false);
}
/// <summary>
/// Lookup by name, which returns the same wrapper type as indexed access, so callers can use either
/// route interchangeably.
/// </summary>
public IGridBasedTransformationModel GetModelByName(String Name)
{
IntPtr ipModel;
int hr = IGridBasedTransformationModels_GetModelByName(this.m_ip, Name, out ipModel);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
return ComObject<IGridBasedTransformationModels>.GetInstance<IGridBasedTransformationModel>(ipModel, false);
}
[DllImport("SpatialReferences")] static extern int IGridBasedTransformationModels_get_Count(IntPtr ipI, out int lCount);
[DllImport("SpatialReferences")] static extern int IGridBasedTransformationModels_get_Model(IntPtr ipI, int nIndex, out IntPtr ipModel);
[DllImport("SpatialReferences")] static extern int IGridBasedTransformationModels_AddModel(IntPtr ipI, IntPtr ipModel);
[DllImport("SpatialReferences")] static extern int IGridBasedTransformationModels_DeleteModel(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] String strName);
[DllImport("SpatialReferences")] static extern int IGridBasedTransformationModels_GetModelByName(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] String strName, out IntPtr ipModel);
}

/// <summary>
/// Datum transformation between Datum1 and Datum2. It derives from _ITransformation rather than
/// ComObject, and it has the widest set of conversion operators in this file.
/// </summary>
[Guid("8498BEBE-234A-417C-8EDF-9954A58FEAA6")]
public class IDatumTransformation : _ITransformation
{
public int Code { get { return this.GetProperty(new dlgGetIntProperty(IDatumTransformation_get_Code)); } }
/// <summary>
/// The setter maps null to IntPtr.Zero, so assigning null clears the reference natively instead of
/// throwing. The getter wraps whatever pointer the native side returns.
/// </summary>
public IDatum Datum1 { set { this.SetProperty<IDatum>(new dlgSetInterfaceProperty(IDatumTransformation_putref_Datum1), value == null ? IntPtr.Zero : value.m_ip); }
get { return this.GetProperty<IDatum>(new dlgGetInterfaceProperty(IDatumTransformation_get_Datum1)); }}
public IDatum Datum2 { set { this.SetProperty<IDatum>(new dlgSetInterfaceProperty(IDatumTransformation_putref_Datum2), value == null ? IntPtr.Zero : value.m_ip); }
get { return this.GetProperty<IDatum>(new dlgGetInterfaceProperty(IDatumTransformation_get_Datum2)); }}
/// <summary>
/// The enum is sent as its int value and read back with a cast. An undefined value makes the round
/// trip unchecked unless the native side rejects it.
/// </summary>
public alrinorHeightKind HeightKind { set { this.SetProperty(new dlgSetIntProperty(IDatumTransformation_put_HeightKind), (int) value); }
get { return (alrinorHeightKind) this.GetProperty(new dlgGetIntProperty(IDatumTransformation_get_HeightKind)); }}
/// <summary>
/// Direction is stored natively as an int, in the same way as HeightKind.
/// </summary>
public alrinorTransformationDirection TransformationDirection { set { this.SetProperty(new dlgSetIntProperty(IDatumTransformation_put_TransformationDirection), (int) value); }
get { return (alrinorTransformationDirection) this.GetProperty(new dlgGetIntProperty(IDatumTransformation_get_TransformationDirection)); }}
/// <summary>
/// Each operator queries the source object for the target interface's GUID, and a null source
/// yields null. IClone and IPersistStream convert in both directions, while the other source types
/// convert only into IDatumTransformation.
/// </summary>
public static explicit operator IDatumTransformation(IClone i) { return i != null ? i.QueryInterface<IDatumTransformation>() : null; }
public static explicit operator IClone(IDatumTransformation i) { return i != null ? i.QueryInterface<IClone>() : null; }
public static explicit operator IDatumTransformation(IPersistStream i) { return i != null ? i.QueryInterface<IDatumTransformation>() : null; }
public static explicit operator IPersistStream(IDatumTransformation i) { return i != null ? i.QueryInterface<IPersistStream>() : null; }
/// <summary>
/// The conversions from the sibling transformation views let a Bursa-Wolf, Molodensky-Badekas or
/// grid-based view be turned back into the general datum transformation of the same object.
/// </summary>
public static explicit operator IDatumTransformation(ITransformation i) { return i != null ? i.QueryInterface<IDatumTransformation>() : null; }
public static explicit operator IDatumTransformation(IBursaWolfTransformation i) { return i != null ? i.QueryInterface<IDatumTransformation>() : null; }
public static explicit operator IDatumTransformation(IMolodenskyBadekasTransformation i) { return i != null ? i.QueryInterface<IDatumTransformation>() : null; }
public static explicit operator IDatumTransformation(ISpatialReferenceEdit i) { return i != null ? i.QueryInterface<IDatumTransformation>() : null; }
public static explicit operator IDatumTransformation(IGridBasedTransformation i) { return i != null ? i.QueryInterface<IDatumTransformation>() : null; }
public static explicit operator IDatumTransformation(IDataModificationEvent i) { return i != null ? i.QueryInterface<IDatumTransformation>() : null; }
/// <summary>
/// Getters use out parameters and setters pass values by value. Interface-valued setters take a raw
/// pointer, which can be IntPtr.Zero.
/// </summary>
[DllImport("SpatialReferences")] static extern int IDatumTransformation_get_Code(IntPtr ipI, out int lCode);
[DllImport("SpatialReferences")] static extern int IDatumTransformation_putref_Datum1(IntPtr ipI, IntPtr ipDatum);
[DllImport("SpatialReferences")] static extern int IDatumTransformation_get_Datum1(IntPtr ipI, out IntPtr ipDatum);
[DllImport("SpatialReferences")] static extern int IDatumTransformation_putref_Datum2(IntPtr ipI, IntPtr ipDatum);
[DllImport("SpatialReferences")] static extern int IDatumTransformation_get_Datum2(IntPtr ipI, out IntPtr ipDatum);
[DllImport("SpatialReferences")] static extern int IDatumTransformation_put_HeightKind(IntPtr ipI, int eHeightKind);
[DllImport("SpatialReferences")] static extern int IDatumTransformation_get_HeightKind(IntPtr ipI, out int peHeightKind);
[DllImport("SpatialReferences")] static extern int IDatumTransformation_put_TransformationDirection(IntPtr ipI, int Direction);
[DllImport("SpatialReferences")] static extern int IDatumTransformation_get_TransformationDirection(IntPtr ipI, out int eDirection);
}

/// <summary>
/// Transformations kept for one datum, exposed through Datum. Entries can be listed, saved, deleted
/// one at a time or all together, and one can be marked as the default.
/// </summary>
[Guid("700AF988-9F68-48E8-881E-2D92EAAD0AA7")]
public class IDatumTransformationSet : ComObject<IDatumTransformationSet>
{
public IDatum Datum { get { return this.GetProperty<IDatum>(new dlgGetInterfaceProperty(IDatumTransformationSet_get_Datum)); } }
/// <summary>
/// Returns a fresh enumerator wrapper. Walk it with Reset and Next from IEnumDatumTransformation.
/// </summary>
public IEnumDatumTransformation GetDatumTransformations()
{
IntPtr ipDatumTrfs;
int hr = IDatumTransformationSet_GetDatumTransformations(this.m_ip, out ipDatumTrfs);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
return ComObject<IDatumTransformationSet>.GetInstance<IEnumDatumTransformation>(ipDatumTrfs, false);
}
/// <summary>
/// DatumTrf.m_ip is dereferenced without a null check, as it is also in DeleteDatumTransformation
/// and SetDefaultDatumTransformation, so a null argument throws NullReferenceException before the
/// native call.
/// </summary>
public void SaveDatumTransformation(IDatumTransformation DatumTrf)
{
int hr = IDatumTransformationSet_SaveDatumTransformation(this.m_ip, DatumTrf.m_ip);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
}
public void DeleteDatumTransformation(IDatumTransformation DatumTrf)
{
int hr = IDatumTransformationSet_DeleteDatumTransformation(this.m_ip, DatumTrf.m_ip);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
}
/// <summary>
/// Takes no argument and clears every stored transformation in one native call. Failure is reported
/// only through a negative HRESULT.
/// </summary>
public void DeleteAllDatumTransformations()
{
int hr = IDatumTransformationSet_DeleteAllDatumTransformations(this.m_ip);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
}
public void SetDefaultDatumTransformation(IDatumTransformation DatumTrf)
{
int hr = IDatumTransformationSet_SetDefaultDatumTransformation(this.m_ip, DatumTrf.m_ip);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
}
/// <summary>
/// Takes a datum separately from the set's own Datum property, and both pointers go to the native
/// side unchanged. Datum must not be null, because its m_ip is read directly.
/// </summary>
public IDatumTransformation GetDefaultDatumTransformation(IDatum Datum)
{
IntPtr ipDatumTrf;
int hr = IDatumTransformationSet_GetDefaultDatumTransformation(this.m_ip, Datum.m_ip, out ipDatumTrf);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
return ComObject<IDatumTransformationSet>.GetInstance<IDatumTransformation>(ipDatumTrf, false);
}
[DllImport("SpatialReferences")] static extern int IDatumTransformationSet_get_Datum(IntPtr ipI, out IntPtr ipDatum);
[DllImport("SpatialReferences")] static extern int IDatumTransformationSet_GetDatumTransformations(IntPtr ipI, out IntPtr ipDatumTrfs);
[DllImport("SpatialReferences")] static extern int IDatumTransformationSet_SaveDatumTransformation(IntPtr ipI, IntPtr ipDatumTrf);
[DllImport("SpatialReferences")] static extern int IDatumTransformationSet_DeleteDatumTransformation(IntPtr ipI, IntPtr ipDatumTrf);
[DllImport("SpatialReferences")] static extern int IDatumTransformationSet_DeleteAllDatumTransformations(IntPtr ipI);
[DllImport("SpatialReferences")] static extern int IDatumTransformationSet_SetDefaultDatumTransformation(IntPtr ipI, IntPtr ipDatumTrf);
[DllImport("SpatialReferences")] static extern int IDatumTransformationSet_GetDefaultDatumTransformation(IntPtr ipI, IntPtr ipDatum, out IntPtr ipDatumTrf);
}

/// <summary>
/// Forward-only enumerator over datum transformations. Reset rewinds it, and Next yields one
/// wrapped item per call.
/// </summary>
[Guid("E6E26C9F-9CBE-4CA5-801C-AF8C4FA90B40")]
public class IEnumDatumTransformation : ComObject<IEnumDatumTransformation>
{
public void Reset()
{
int hr = IEnumDatumTransformation_Reset(this.m_ip);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
}
/// <summary>
/// Only negative codes throw. A non-negative end-of-sequence code passes through, so the pointer
/// the native side set is handed to GetInstance, and the caller must inspect the result to detect
/// the end.
/// </summary>
public IDatumTransformation Next()
{
IntPtr DatumTrf;
int hr = IEnumDatumTransformation_Next(this.m_ip, out DatumTrf);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
return ComObject<IEnumDatumTransformation>.GetInstance<IDatumTransformation>(DatumTrf, false);
}
[DllImport("SpatialReferences")] static extern int IEnumDatumTransformation_Reset(IntPtr ipI);
[DllImport("SpatialReferences")] static extern int IEnumDatumTransformation_Next(IntPtr ipI, out IntPtr DatumTrf);
}

/// <summary>
/// Grid-based view of a transformation that holds a reference to one IGridBasedTransformationModel.
/// </summary>
[Guid("EB7B304C-1AC2-4A72-BB3E-9EEAB46CD17F")]
public class IGridBasedTransformation : ComObject<IGridBasedTransformation>
{
/// <summary>
/// Null maps to IntPtr.Zero when setting, and the getter wraps the current native model pointer.
/// Replacing the model does not touch the old wrapper.
/// </summary>
public IGridBasedTransformationModel Model { set { this.SetProperty<IGridBasedTransformationModel>(new dlgSetInterfaceProperty(IGridBasedTransformation_putref_Model), value == null ? IntPtr.Zero : value.m_ip); }
get { return this.GetProperty<IGridBasedTransformationModel>(new dlgGetInterfaceProperty(IGridBasedTransformation_get_Model)); }}
public static explicit operator IGridBasedTransformation(IBursaWolfTransformation i) { return i != null ? i.QueryInterface<IGridBasedTransformation>() : null; }
/// <summary>
/// Queries the model object itself for the grid-based transformation interface. A null model gives
/// null without a native call.
/// </summary>
public static explicit operator IGridBasedTransformation(IGridBasedTransformationModel i) { return i != null ? i.QueryInterface<IGridBasedTransformation>() : null; }
public static explicit operator IGridBasedTransformation(IDatumTransformation i) { return i != null ? i.QueryInterface<IGridBasedTransformation>() : null; }
[DllImport("SpatialReferences")] static extern int IGridBasedTransformation_putref_Model(IntPtr ipI, IntPtr ipModel);
[DllImport("SpatialReferences")] static extern int IGridBasedTransformation_get_Model(IntPtr ipI, out IntPtr ipModel);
}

/// <summary>
/// Seven-parameter transformation: three translations, three rotations and a scale.
/// </summary>
[Guid("6ADA43FA-A2B1-4C37-8C88-9431B4F9FFD0")]
public class IBursaWolfTransformation : ComObject<IBursaWolfTransformation>
{
/// <summary>
/// Values come back in this order: X, Y and Z translation, then X, Y and Z rotation, then scale.
/// The doubles are positional, so the wrapper order must match the native export exactly.
/// </summary>
public void GetParameters(out double XTrans, out double YTrans, out double ZTrans, out double XRot, out double YRot, out double ZRot, out double Scale)
{
int hr = IBursaWolfTransformation_GetParameters(this.m_ip, out XTrans, out YTrans, out ZTrans, out XRot, out YRot, out ZRot, out Scale);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
}
/// <summary>
/// Values are passed through unchanged, with no unit conversion or range check in this class. Any
/// validation happens natively and is reported by a negative HRESULT.
/// </summary>
public void SetParameters(double XTrans, double YTrans, double ZTrans, double XRot, double YRot, double ZRot, double Scale)
{
int hr = IBursaWolfTransformation_SetParameters(this.m_ip, XTrans, YTrans, ZTrans, XRot, YRot, ZRot, Scale);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
}
public static explicit operator IBursaWolfTransformation(IClone i) { return i != null ? i.QueryInterface<IBursaWolfTransformation>() : null; }
public static explicit operator IClone(IBursaWolfTransformation i) { return i != null ? i.QueryInterface<IClone>() : null; }
public static explicit operator IBursaWolfTransformation(ISpatialReferenceEdit i) { return i != null ? i.QueryInterface<IBursaWolfTransformation>() : null; }
public static explicit operator IBursaWolfTransformation(IDatumTransformation i) { return i != null ? i.QueryInterface<IBursaWolfTransformation>() : null; }
public static explicit operator IBursaWolfTransformation(IGridBasedTransformation i) { return i != null ? i.QueryInterface<IBursaWolfTransformation>() : null; }
public static explicit operator IBursaWolfTransformation(IDataModificationEvent i) { return i != null ? i.QueryInterface<IBursaWolfTransformation>() : null; }
/// <summary>
/// SetParameters is declared before GetParameters here, but binding is by entry-point name, so that
/// order has no effect.
/// </summary>
[DllImport("SpatialReferences")] static extern int IBursaWolfTransformation_SetParameters(IntPtr ipI, double dXTrans, double dYTrans, double dZTrans, double dXRot, double dYRot, double dZRot, double dScale);
[DllImport("SpatialReferences")] static extern int IBursaWolfTransformation_GetParameters(IntPtr ipI, out double dXTrans, out double dYTrans, out double dZTrans, out double dXRot, out double dYRot, out double dZRot, out double dScale);
}

/// <summary>
/// Ten-parameter transformation. X0, Y0 and Z0 come first, followed by the same seven values in the
/// same order as in IBursaWolfTransformation.
/// </summary>
[Guid("2866E3C7-267C-4D3C-9B26-A4F4230AEAF6")]
public class IMolodenskyBadekasTransformation : ComObject<IMolodenskyBadekasTransformation>
{
/// <summary>
/// Passing the ten doubles in any other order silently swaps values, because every argument has the
/// same type and the compiler cannot catch a mismatch.
/// </summary>
public void GetParameters(out double X0, out double Y0, out double Z0, out double XTrans, out double YTrans, out double ZTrans, out double XRot, out double YRot, out double ZRot, out double Scale)
{
int hr = IMolodenskyBadekasTransformation_GetParameters(this.m_ip, out X0, out Y0, out Z0, out XTrans, out YTrans, out ZTrans, out XRot, out YRot, out ZRot, out Scale);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
}
public void SetParameters(double X0, double Y0, double Z0, double XTrans, double YTrans, double ZTrans, double XRot, double YRot, double ZRot, double Scale)
{
int hr = IMolodenskyBadekasTransformation_SetParameters(this.m_ip, X0, Y0, Z0, XTrans, YTrans, ZTrans, XRot, YRot, ZRot, Scale);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
}
public static explicit operator IMolodenskyBadekasTransformation(IClone i) { return i != null ? i.QueryInterface<IMolodenskyBadekasTransformation>() : null; }
public static explicit operator IClone(IMolodenskyBadekasTransformation i) { return i != null ? i.QueryInterface<IClone>() : null; }
public static explicit operator IMolodenskyBadekasTransformation(ISpatialReferenceEdit i) { return i != null ? i.QueryInterface<IMolodenskyBadekasTransformation>() : null; }
public static explicit operator IMolodenskyBadekasTransformation(IDatumTransformation i) { return i != null ? i.QueryInterface<IMolodenskyBadekasTransformation>() : null; }
public static explicit operator IMolodenskyBadekasTransformation(IGridBasedTransformation i) { return i != null ? i.QueryInterface<IMolodenskyBadekasTransformation>() : null; }
public static explicit operator IMolodenskyBadekasTransformation(IDataModificationEvent i) { return i != null ? i.QueryInterface<IMolodenskyBadekasTransformation>() : null; }
[DllImport("SpatialReferences")] static extern int IMolodenskyBadekasTransformation_SetParameters(IntPtr ipI, double dX0, double dY0, double dZ0, double dXTrans, double dYTrans, double dZTrans, double dXRot, double dYRot, double dZRot, double dScale);
[DllImport("SpatialReferences")] static extern int IMolodenskyBadekasTransformation_GetParameters(IntPtr ipI, out double dX0, out double dY0, out double dZ0, out double dXTrans, out double dYTrans, out double dZTrans, out double dXRot, out double dYRot, out double dZRot, out double dScale);
}

/// <summary>
/// Named handle whose Open method resolves it to a spatial reference object.
/// </summary>
[Guid("FE292F9B-762E-4285-9955-9CF60AFB8CFA")]
public class IName : ComObject<IName>
{
public string Name { get { return this.GetProperty(new dlgGetStringProperty(IName_get_Name)); } }
/// <summary>
/// Open gets a raw object pointer and asks it for ISpatialReference. It then releases the raw
/// pointer and returns a wrapper around the queried one. The declared return type is object, but a
/// successful call returns an ISpatialReference wrapper.
/// </summary>
public object Open()
{
IntPtr ipObject;
int hr = IName_Open(this.m_ip, out ipObject);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
IntPtr ipUnk;
// The IID comes from the GuidAttribute on the ISpatialReference class through reflection, so the
// requested interface is whatever GUID that class carries.
IID ift = new IID(typeof(ISpatialReference).GetTypeInfo().GetCustomAttribute<GuidAttribute>().Value);
hr = ComObjectRoot.QueryInterface(ipObject, ref ift, out ipUnk);
// The raw pointer is released before hr is checked. Its reference is therefore dropped both when
// QueryInterface fails and when it succeeds, and on success ipUnk holds the reference the query
// returned.
ComObjectRoot.Release(ipObject);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
// The ISpatialReference wrapper is built over ipUnk, not ipObject, because ipObject has already
// been released.
return ComObject<IName>.GetInstance<ISpatialReference>(ipUnk, false);
}
[DllImport("SpatialReferences")] static extern int IName_get_Name(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out String strName);
[DllImport("SpatialReferences")] static extern int IName_Open(IntPtr ipI, out IntPtr ipObject);
}

/// <summary>
/// Forward-only enumerator over names. Call Reset, then call Next until the result shows the end.
/// </summary>
[Guid("27D1B24E-BDDD-4D94-8D83-20DE82CA3518")]
public class IEnumName : ComObject<IEnumName>
{
public void Reset()
{
int hr = IEnumName_Reset(this.m_ip);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
}
/// <summary>
/// As in IEnumDatumTransformation.Next, only a negative code throws. An end-of-sequence status
/// reaches GetInstance with the pointer the native side left.
/// </summary>
public IName Next()
{
IntPtr ipName;
int hr = IEnumName_Next(this.m_ip, out ipName);
if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
return ComObject<IEnumName>.GetInstance<IName>(ipName, false);
}
[DllImport("SpatialReferences")] static extern int IEnumName_Reset(IntPtr ipI);
[DllImport("SpatialReferences")] static extern int IEnumName_Next(IntPtr ipI, out IntPtr ipName);
}
}
