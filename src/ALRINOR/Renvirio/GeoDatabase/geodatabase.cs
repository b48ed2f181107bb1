using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Geometry;

namespace ALRINOR.Renvirio.GeoDatabase
{
[GuidAttribute("FFA878BF-ACA0-4BF3-A525-09BAE2B18EE0")]

public class IAutoGnssMetadataField:_IAutoField
    {

    [DllImport("DataSources", EntryPoint = "IAutoGnssMetadataField_put_MetadataType")]
    private static extern int IAutoGnssMetadataField_put_MetadataType(IntPtr ipI, Int32 eType);
    
    public alrinorAutoGnssMetadataFieldType MetadataType
    {
        get { return (alrinorAutoGnssMetadataFieldType)GetProperty(IAutoGnssMetadataField_get_MetadataType); }		
        set { SetProperty(IAutoGnssMetadataField_put_MetadataType, (Int32)value); }
    }

    [DllImport("DataSources", EntryPoint = "IAutoGnssMetadataField_get_MetadataType")]
    private static extern int IAutoGnssMetadataField_get_MetadataType(IntPtr ipI, out Int32 peType);
    

   
   
    // Convert to base types
    public static implicit operator IAutoField(IAutoGnssMetadataField i)
    {
        return i != null ? i.QueryInterface<IAutoField>() : null;
    }

    // From base types to this type

    public static explicit operator IAutoGnssMetadataField(IField i)
    {
        return i != null ? i.QueryInterface<IAutoGnssMetadataField>() : null;
    }
    public static explicit operator IField(IAutoGnssMetadataField i)
    {
        return i != null ? i.QueryInterface<IField>() : null;
    }

    public static explicit operator IField2(IAutoGnssMetadataField i)
    {
        return i != null ? i.QueryInterface<IField2>() : null;
    }
    public static explicit operator IAutoGnssMetadataField(IField2 i)
    {
        return i != null ? i.QueryInterface<IAutoGnssMetadataField>() : null;
    }
    public static explicit operator IAutoGnssMetadataField(IAutoField i)
    {
        return i != null ? i.QueryInterface<IAutoGnssMetadataField>() : null;
    }
    }

/// <summary>An instance of this type is an EditorField.</summary>
[GuidAttribute("5BEF6AF4-5D17-4650-8FEA-CBD239D0F59C")]

public class IAutoEditorField:_IAutoField
    {

    [DllImport("DataSources", EntryPoint = "IAutoEditorField_put_EditorType")]
    private static extern int IAutoEditorField_put_EditorType(IntPtr ipI, Int32 eType);
    
    public alrinorAutoEditorFieldType EditorType
    {
        get { return (alrinorAutoEditorFieldType)GetProperty(IAutoEditorField_get_EditorType); }		
        set { SetProperty(IAutoEditorField_put_EditorType, (Int32)value); }
    }

    [DllImport("DataSources", EntryPoint = "IAutoEditorField_get_EditorType")]
    private static extern int IAutoEditorField_get_EditorType(IntPtr ipI, out Int32 peType);
    

   
   
    // Convert to base types
    public static implicit operator IAutoField(IAutoEditorField i)
    {
        return i != null ? i.QueryInterface<IAutoField>() : null;
    }

    // From base types to this type

    public static explicit operator IAutoEditorField(IField i)
    {
        return i != null ? i.QueryInterface<IAutoEditorField>() : null;
    }
    public static explicit operator IField(IAutoEditorField i)
    {
        return i != null ? i.QueryInterface<IField>() : null;
    }

    public static explicit operator IField2(IAutoEditorField i)
    {
        return i != null ? i.QueryInterface<IField2>() : null;
    }
    public static explicit operator IAutoEditorField(IField2 i)
    {
        return i != null ? i.QueryInterface<IAutoEditorField>() : null;
    }
    public static explicit operator IAutoEditorField(IAutoField i)
    {
        return i != null ? i.QueryInterface<IAutoEditorField>() : null;
    }
    }

/// <summary>An instance of this type is a ShapeLengthField.</summary>
[GuidAttribute("1E68C9CB-B8DC-47C8-8138-E26E181150DA")]

public class IAutoShapeLengthField:_IAutoField
    {


    // From this type to the base types

    public static implicit operator IAutoField(IAutoShapeLengthField i)
    {
        return i != null ? i.QueryInterface<IAutoField>() : null;
    }

    // From base types to this type

    public static explicit operator IAutoShapeLengthField(IField i)
    {
        return i != null ? i.QueryInterface<IAutoShapeLengthField>() : null;
    }
    public static explicit operator IField(IAutoShapeLengthField i)
    {
        return i != null ? i.QueryInterface<IField>() : null;
    }

    public static explicit operator IField2(IAutoShapeLengthField i)
    {
        return i != null ? i.QueryInterface<IField2>() : null;
    }
    public static explicit operator IAutoShapeLengthField(IField2 i)
    {
        return i != null ? i.QueryInterface<IAutoShapeLengthField>() : null;
    }
    public static explicit operator IAutoShapeLengthField(IAutoField i)
    {
        return i != null ? i.QueryInterface<IAutoShapeLengthField>() : null;
    }
    }

/// <summary>An instance of this type is a ShapeAreaField.</summary>
[GuidAttribute("6652BDD8-B5B6-4851-813C-667E16DA227D")]

public class IAutoShapeAreaField:_IAutoField
    {


    // From this type to the base types

    public static implicit operator IAutoField(IAutoShapeAreaField i)
    {
        return i != null ? i.QueryInterface<IAutoField>() : null;
    }

    // From base types to this type

    public static explicit operator IAutoShapeAreaField(IField i)
    {
        return i != null ? i.QueryInterface<IAutoShapeAreaField>() : null;
    }
    public static explicit operator IField(IAutoShapeAreaField i)
    {
        return i != null ? i.QueryInterface<IField>() : null;
    }

    public static explicit operator IField2(IAutoShapeAreaField i)
    {
        return i != null ? i.QueryInterface<IField2>() : null;
    }
    public static explicit operator IAutoShapeAreaField(IField2 i)
    {
        return i != null ? i.QueryInterface<IAutoShapeAreaField>() : null;
    }
    public static explicit operator IAutoShapeAreaField(IAutoField i)
    {
        return i != null ? i.QueryInterface<IAutoShapeAreaField>() : null;
    }
    }

/// <summary>An instance of this type is a DateField.</summary>
[GuidAttribute("1347CE40-4932-4B32-A089-6D600095DEC9")]

public class IAutoDateField:_IAutoField
    {
    [DllImport("DataSources", EntryPoint = "IAutoDateField_put_EventType")]
    private static extern int IAutoDateField_put_EventType(IntPtr ipI, Int32 eType);
    public new alrinorObjectModificationEvent EventType
    {
        get { return base.EventType; }
        set { SetProperty(IAutoDateField_put_EventType, (Int32)value); }
    }
 
    // From this type to the base types

    public static implicit operator IAutoField(IAutoDateField i)
    {
        return i != null ? i.QueryInterface<IAutoField>() : null;
    }

    // From base types to this type

    public static explicit operator IAutoDateField(IField i)
    {
        return i != null ? i.QueryInterface<IAutoDateField>() : null;
    }
    public static explicit operator IField(IAutoDateField i)
    {
        return i != null ? i.QueryInterface<IField>() : null;
    }

    public static explicit operator IField2(IAutoDateField i)
    {
        return i != null ? i.QueryInterface<IField2>() : null;
    }
    public static explicit operator IAutoDateField(IField2 i)
    {
        return i != null ? i.QueryInterface<IAutoDateField>() : null;
    }
    public static explicit operator IAutoDateField(IAutoField i)
    {
        return i != null ? i.QueryInterface<IAutoDateField>() : null;
    }
    }

/// <summary>An instance of this type is a NumberField.</summary>
[GuidAttribute("C8F042BC-4F69-4E94-968E-0A9D953B986B")]

public class IAutoNumberField:_IAutoField
    {

    [DllImport("DataSources", EntryPoint = "IAutoNumberField_put_StartValue")]
    private static extern int IAutoNumberField_put_StartValue(IntPtr ipI, Int32 lStartValue);
    
    public Int32 StartValue
    {
        get { return GetProperty(IAutoNumberField_get_StartValue); }		
        set { SetProperty(IAutoNumberField_put_StartValue, value); }
    }

    [DllImport("DataSources", EntryPoint = "IAutoNumberField_get_StartValue")]
    private static extern int IAutoNumberField_get_StartValue(IntPtr ipI, out Int32 lStartValue);
    


    // From this type to the base types

    public static implicit operator IAutoField(IAutoNumberField i)
    {
        return i != null ? i.QueryInterface<IAutoField>() : null;
    }

    // From base types to this type

    public static explicit operator IAutoNumberField(IField i)
    {
        return i != null ? i.QueryInterface<IAutoNumberField>() : null;
    }
    public static explicit operator IField(IAutoNumberField i)
    {
        return i != null ? i.QueryInterface<IField>() : null;
    }

    public static explicit operator IField2(IAutoNumberField i)
    {
        return i != null ? i.QueryInterface<IField2>() : null;
    }
    public static explicit operator IAutoNumberField(IField2 i)
    {
        return i != null ? i.QueryInterface<IAutoNumberField>() : null;
    }
    public static explicit operator IAutoNumberField(IAutoField i)
    {
        return i != null ? i.QueryInterface<IAutoNumberField>() : null;
    }
    }

/// <summary>An instance of this type is an OffsetField.</summary>
[GuidAttribute("D94C50BA-B103-4BAB-9B8C-F101D8E5B3C8")]

public class IAutoOffsetField:_IAutoField
    {

    [DllImport("DataSources", EntryPoint = "IAutoOffsetField_put_OffsetType")]
    private static extern int IAutoOffsetField_put_OffsetType(IntPtr ipI, Int32 eType);
    
    public alrinorAutoOffsetFieldType OffsetType
    {
        get { return (alrinorAutoOffsetFieldType)GetProperty(IAutoOffsetField_get_OffsetType); }		
        set { SetProperty(IAutoOffsetField_put_OffsetType, (Int32)value); }
    }

    [DllImport("DataSources", EntryPoint = "IAutoOffsetField_get_OffsetType")]
    private static extern int IAutoOffsetField_get_OffsetType(IntPtr ipI, out Int32 eType);
    

   
   
    // Convert to base types
    public static implicit operator IAutoField(IAutoOffsetField i)
    {
        return i != null ? i.QueryInterface<IAutoField>() : null;
    }

    // From base types to this type

    public static explicit operator IAutoOffsetField(IField i)
    {
        return i != null ? i.QueryInterface<IAutoOffsetField>() : null;
    }
    public static explicit operator IField(IAutoOffsetField i)
    {
        return i != null ? i.QueryInterface<IField>() : null;
    }

    public static explicit operator IField2(IAutoOffsetField i)
    {
        return i != null ? i.QueryInterface<IField2>() : null;
    }
    public static explicit operator IAutoOffsetField(IField2 i)
    {
        return i != null ? i.QueryInterface<IAutoOffsetField>() : null;
    }
    public static explicit operator IAutoOffsetField(IAutoField i)
    {
        return i != null ? i.QueryInterface<IAutoOffsetField>() : null;
    }
    }

/// <summary>An instance of this type is a CoordinateField.</summary>
[GuidAttribute("A32F8377-AF83-4115-BDA3-C042BC82FA57")]

public class IAutoCoordinateField:_IAutoField
    {

    [DllImport("DataSources", EntryPoint = "IAutoCoordinateField_put_CoordinateType")]
    private static extern int IAutoCoordinateField_put_CoordinateType(IntPtr ipI, Int32 eType);
    
    public alrinorAutoCoordinateFieldType CoordinateType
    {
        get { return (alrinorAutoCoordinateFieldType)GetProperty(IAutoCoordinateField_get_CoordinateType); }		
        set { SetProperty(IAutoCoordinateField_put_CoordinateType, (Int32)value); }
    }

    [DllImport("DataSources", EntryPoint = "IAutoCoordinateField_get_CoordinateType")]
    private static extern int IAutoCoordinateField_get_CoordinateType(IntPtr ipI, out Int32 eType);
    

   
   
    // Convert to base types
    public static implicit operator IAutoField(IAutoCoordinateField i)
    {
        return i != null ? i.QueryInterface<IAutoField>() : null;
    }

    // From base types to this type

    public static explicit operator IAutoCoordinateField(IField i)
    {
        return i != null ? i.QueryInterface<IAutoCoordinateField>() : null;
    }
    public static explicit operator IField(IAutoCoordinateField i)
    {
        return i != null ? i.QueryInterface<IField>() : null;
    }

    public static explicit operator IField2(IAutoCoordinateField i)
    {
        return i != null ? i.QueryInterface<IField2>() : null;
    }
    public static explicit operator IAutoCoordinateField(IField2 i)
    {
        return i != null ? i.QueryInterface<IAutoCoordinateField>() : null;
    }
    public static explicit operator IAutoCoordinateField(IAutoField i)
    {
        return i != null ? i.QueryInterface<IAutoCoordinateField>() : null;
    }
    }

/// <summary>An instance of this type is a ValueBuilder.</summary>
[GuidAttribute("401A7CC7-2891-4F4F-8E66-8F98442D6AE0")]

public class IAutoValueBuilder:ComObject<IAutoValueBuilder>
    {
    [DllImport("DataSources", EntryPoint = "IAutoValueBuilder_GetValue")]
    private static extern int IAutoValueBuilder_GetValue(IntPtr ipI, IntPtr ipObj, IntPtr Value);
    public object GetValue(object ftObj)
    {
        ComVariant Value = new ComVariant();
        try
        {
            int nResult = IAutoValueBuilder_GetValue(this.m_ip, ftObj == null ? IntPtr.Zero : ((ComObjectRoot)ftObj).m_ip, Value.ToIntPtr());
            if (nResult < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", nResult);
            return Value.ToObject();
        }
        finally
        {
            Value.Release();
        }
    }
    }

/// <summary>An instance of this class is a collection of Field objects.</summary>
[GuidAttribute("CB76B16B-E05D-4770-9DAD-A8280DA2FC31")]

public class IFields:ComObject<IFields>
    {
   
    [DllImport("DataSources", EntryPoint = "IFields_get_NumFields")]
    private static extern int IFields_get_NumFields(IntPtr ipI, out Int32 nNumFields);
    public Int32 NumFields
    {
        get { return GetProperty(IFields_get_NumFields); }
   
    }
    [DllImport("DataSources", EntryPoint = "IFields_GetField")]
    private static extern int IFields_GetField(IntPtr ipI, Int32 nIndex, out IntPtr ipField);
    public IField GetField(Int32 nIndex)
    {
        IntPtr ipField; 

        int nResult = IFields_GetField(this.m_ip, nIndex, out ipField);
        
        if (nResult < 0)
            throw new System.Runtime.InteropServices.COMException("Failed to call method.", nResult);
        return GetInstance<IField>(ipField, false);
    }
    [DllImport("DataSources", EntryPoint = "IFields_AddField")]
    private static extern int IFields_AddField(IntPtr ipI, IntPtr ipField);
    public void AddField(IField Field)
    {

        int nResult = IFields_AddField(this.m_ip, Field.m_ip);
        
        if (nResult < 0)
            throw new System.Runtime.InteropServices.COMException("Failed to call method.", nResult);
    }
    [DllImport("DataSources", EntryPoint = "IFields_RemoveField")]
    private static extern int IFields_RemoveField(IntPtr ipI, IntPtr ipField);
    public void RemoveField(IField Field)
    {

        int nResult = IFields_RemoveField(this.m_ip, Field.m_ip);
        
        if (nResult < 0)
            throw new System.Runtime.InteropServices.COMException("Failed to call method.", nResult);
    }
    [DllImport("DataSources", EntryPoint = "IFields_RemoveAllFields")]
    private static extern int IFields_RemoveAllFields(IntPtr ipI);
    public void RemoveAllFields()
    {

        int nResult = IFields_RemoveAllFields(this.m_ip);
        
        if (nResult < 0)
            throw new System.Runtime.InteropServices.COMException("Failed to call method.", nResult);
    }
    [DllImport("DataSources", EntryPoint = "IFields_GetFieldIndex")]
    private static extern int IFields_GetFieldIndex(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, out Int32 nIndex);
    public Int32 GetFieldIndex(string strName)
    {
        Int32 nIndex; 

        int nResult = IFields_GetFieldIndex(this.m_ip, strName, out nIndex);
        
        if (nResult < 0)
            throw new System.Runtime.InteropServices.COMException("Failed to call method.", nResult);
        return nIndex;
    }
   
    [DllImport("DataSources", EntryPoint = "IFields_FindFieldByName")]
    private static extern int IFields_FindFieldByName(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, out IntPtr ipField);
    public IField FindFieldByName(string strName)
    {
        IntPtr ipField; 

        int nResult = IFields_FindFieldByName(this.m_ip, strName, out ipField);
        
        if (nResult < 0)
            throw new System.Runtime.InteropServices.COMException("Failed to call method.", nResult);
        return GetInstance<IField>(ipField, false);
    }
   
    [DllImport("DataSources", EntryPoint = "IFields_FindFieldByAlias")]
    private static extern int IFields_FindFieldByAlias(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, out IntPtr ipField);
    public IField FindFieldByAlias(string strName)
    {
        IntPtr ipField; 

        int nResult = IFields_FindFieldByAlias(this.m_ip, strName, out ipField);
        
        if (nResult < 0)
            throw new System.Runtime.InteropServices.COMException("Failed to call method.", nResult);
        return GetInstance<IField>(ipField, false);
    }
   
    // From base types to this type
    
    public static explicit operator IFields(IClone i)
    {
        return i != null ? i.QueryInterface<IFields>() : null;
    }
    public static explicit operator IClone(IFields i)
    {
        return i != null ? i.QueryInterface<IClone>() : null;
    }
    }
/// <summary>
/// This type provides factory methods for creating and opening geodatabases.
/// </summary>
[GuidAttribute("CF41F370-7538-4A64-AA52-F461FCFE5838")]

public class IWorkspaceFactory:ComObject<IWorkspaceFactory>
    {
    [DllImport("DataSources", EntryPoint = "IWorkspaceFactory_OpenWorkspace")]
    private static extern int IWorkspaceFactory_OpenWorkspace(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strPath, [MarshalAs(UnmanagedType.BStr)] string strName, out IntPtr ipWksp);
    /// <summary>Opens an existing geodatabase</summary>
    /// <param name='Path'>Filesystem directory path in which the geodatabase is stored.  
    /// For a file-based geodatabase, this is the directory immediately containing the 
    /// *.gdb directory, and for an SQLite-based geodatabase, this is the full path 
    /// including the "*.sqlite" file extension.</param>
    /// <param name='Name'>The filename of the geodatabase minus the extension.  For 
    /// example, to open the geodatabase "file.gdb", the path parameter is set to the 
    /// directory of "file.gdb", and the name parameter is set to "file".  To open an 
    /// SQLite-based geodatabase, the path parameter is set to the full path to the SQLite 
    /// file including the ".sqlite" extension.</param>
    public IWorkspace OpenWorkspace(string Path, string Name)
    {
        IntPtr ipWksp; 

        int nResult = IWorkspaceFactory_OpenWorkspace(this.m_ip, Path, Name, out ipWksp);
        
        if (nResult < 0)
            throw new System.Runtime.InteropServices.COMException("Failed to call method.", nResult);
        return GetInstance<IWorkspace>(ipWksp, false);
    }
    [DllImport("DataSources", EntryPoint = "IWorkspaceFactory_CreateWorkspace")]
    private static extern int IWorkspaceFactory_CreateWorkspace(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strPath, [MarshalAs(UnmanagedType.BStr)] string strName, out IntPtr ipWksp);
    /// <summary>Creates a new geodatabase</summary>
    /// <param name='Path'>Filesystem directory path in which the geodatabase is stored.  
    /// For a file-based geodatabase, this is the directory immediately containing the 
    /// *.gdb directory, and for an SQLite-based geodatabase, this is the full path 
    /// including the "*.sqlite" file extension.</param>
    /// <param name='Name'>The filename of the geodatabase minus the extension.  For 
    /// example, to create the geodatabase "file.gdb", the path parameter is set to the 
    /// directory of "file.gdb", and the name parameter is set to "file".  To create an 
    /// SQLite-based geodatabase, the path parameter is set to the desired full path to 
    /// the SQLite file including the ".sqlite" extension.</param>
    public IWorkspace CreateWorkspace(string Path, string Name)
    {
        IntPtr ipWksp; 

        int nResult = IWorkspaceFactory_CreateWorkspace(this.m_ip, Path, Name, out ipWksp);
        
        if (nResult < 0)
            throw new System.Runtime.InteropServices.COMException("Failed to call method.", nResult);
        return GetInstance<IWorkspace>(ipWksp, false);
    }
    }

/// <summary>
/// This type is an abstraction of a geodatabase.
/// </summary>
[GuidAttribute("EDC6D07C-D386-4E31-9D5F-BDE112383B1E")]

public class IWorkspace:ComObject<IWorkspace>
    {

    [DllImport("DataSources", EntryPoint = "IWorkspace_get_Name")]
    private static extern int IWorkspace_get_Name(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strPath);
    public string Name
    {
        get { return GetProperty(IWorkspace_get_Name); }
   
    }
    [DllImport("DataSources", EntryPoint = "IWorkspace_get_Datasets")]
    private static extern int IWorkspace_get_Datasets(IntPtr ipI, out IntPtr Datasets);
    public IEnumDataset Datasets
    {
        get { return GetProperty<IEnumDataset>(IWorkspace_get_Datasets); }
   
    }
    public static explicit operator IWorkspace(IFeatureWorkspace i)
    {
        return i != null ? i.QueryInterface<IWorkspace>() : null;
    }
    public static explicit operator IWorkspace(IWorkspaceValidator i)
    {
        return i != null ? i.QueryInterface<IWorkspace>() : null;
    }
    }
[GuidAttribute("94A7FF18-4C02-4560-A068-AD6DEDA27B7C")]

public class IFeatureWorkspace:ComObject<IFeatureWorkspace>
    {
    /// <summary>Opens an existing Featureclass</summary>
    /// <param name='Name'>Name of the Featureclass to open</param>
    [DllImport("DataSources", EntryPoint = "IFeatureWorkspace_OpenFeatureClass")]
    private static extern int IFeatureWorkspace_OpenFeatureClass(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, out IntPtr ipFeatureClass);

    public IFeatureClass OpenFeatureClass(string Name)
    {
        IntPtr ipFeatureClass; 

        int nResult = IFeatureWorkspace_OpenFeatureClass(this.m_ip, Name, out ipFeatureClass);
        
        if (nResult < 0)
            throw new System.Runtime.InteropServices.COMException("Failed to call method.", nResult);
        return GetInstance<IFeatureClass>(ipFeatureClass, false);
    }
    /// <summary>Creates an Featureclass</summary>
    /// <param name='strName'>Name of the Featureclass to create</param>
    /// <param name='GeometryDef'>Description of the geometry of the Featureclass to create.  If
    /// Null, the data type of Featureclass is assumed to be non-spatial and thus contain no geometry.</param>
    /// <param name='Fields'>Collection of non-Shape fields in the Featureclass.  Note that a
    /// Featureclass is composed of a Shape field and other fields.  Typically, a set
    /// of fields (and optionally a spatial reference) are initialized and used for the creation of
    /// new Featureclasses.</param>
    [DllImport("DataSources", EntryPoint = "IFeatureWorkspace_CreateFeatureClass")]
    private static extern int IFeatureWorkspace_CreateFeatureClass(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, IntPtr ipGeometryDef, IntPtr ipFields, out IntPtr ipFeatureClass);

    public IFeatureClass CreateFeatureClass(string strName, IGeometryDefinition GeometryDef, IFields Fields)
    {
        IntPtr ipFeatureClass; 

        int nResult = IFeatureWorkspace_CreateFeatureClass(this.m_ip, strName, GeometryDef == null ? IntPtr.Zero : GeometryDef.m_ip, Fields == null ? IntPtr.Zero : Fields.m_ip, out ipFeatureClass);
        
        if (nResult < 0)
            throw new System.Runtime.InteropServices.COMException("Failed to call method.", nResult);
        return GetInstance<IFeatureClass>(ipFeatureClass, false);
    }
    public static explicit operator IFeatureWorkspace(IWorkspace i)
    {
        return i != null ? i.QueryInterface<IFeatureWorkspace>() : null;
    }

    public static explicit operator IFeatureWorkspace(IWorkspaceValidator i)
    {
        return i != null ? i.QueryInterface<IFeatureWorkspace>() : null;
    }
    }
}
