/*
 * Wraps native persistence components. _IPersist supplies GetClassID to both IPersist and
 * IPersistStream; IPersistStream adds dirty checking, loading from and saving to an IStream
 * wrapper, and a size query. Each method passes m_ip and the unwrapped argument pointers to an
 * exported function and throws a COMException only for a negative HRESULT. The GuidAttribute on
 * each class is the IID that ComObject's QueryInterface sends to native code, so the two derived
 * classes resolve to different interfaces even though they share a base.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
	/// <summary>
	/// A COM component that allows its object's state to be read or written to a data stream.
	/// </summary>
  [Guid("B8C1BC60-BE9C-4E6A-90B5-293A2A05448D")]
  public class _IPersist : ComObject<IPersist>
	{
    //-----------------------------------------------------------------
    //
    // Native method declatations...
    //
    //-----------------------------------------------------------------
    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IPersist_GetClassID(IntPtr ipI, out IID ClassID);

    //-----------------------------------------------------------------
    //
    // Methods...
    //
    //-----------------------------------------------------------------
    /// <summary>
    /// This method retrieves the CLASSID of an objectís component object model (COM) object. 
    /// The CLASSID is a globally unique identifier (GUID) that uniquely represents an objectís code 
    /// and the data that it contains in compressed form when stored in a structured storage object.
    /// </summary>
    /// <param name="clsid"></param>
    public void GetClassID(out Guid clsid)
    {
      // The native call fills an IID structure, which is rebuilt into a System.Guid from its Data1
      // to Data4 fields only after the HRESULT check.
      IID tmpIID;
      int hr = IPersist_GetClassID(m_ip, out tmpIID);
      if (hr < 0) {
        throw new COMException("Failed to call method.", hr);
      }
      clsid = new Guid(tmpIID.Data1, tmpIID.Data2, tmpIID.Data3, tmpIID.Data4);
    }
  };

	/// <summary>
	/// A COM component that allows its object's state to be read or written to a data stream.
	/// </summary>
  [Guid("0000010C-0000-0000-C000-000000000046")]
  public class IPersist : _IPersist
  {
    /// <summary>
    /// Lets an IPersistStream be used where an IPersist is expected by running a native
    /// QueryInterface. A null source gives null, and a failed QI throws from QueryInterface rather
    /// than returning null.
    /// </summary>
    public static implicit operator IPersist(IPersistStream i) 
    {
      return ((i != null) ? (i.QueryInterface<IPersist>()) : (null));
    }
  };

	/// <summary>
	/// A COM component that allows its object's state to be read or written to a data stream.
	/// </summary>
  [Guid("00000109-0000-0000-C000-000000000046")]
  public class IPersistStream : _IPersist
  {
    //-----------------------------------------------------------------
    //
    // Native method declatations...
    //
    //-----------------------------------------------------------------
    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IPersistStream_IsDirty(IntPtr ipI);

    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IPersistStream_Load(IntPtr ipI, IntPtr ipStm);

    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IPersistStream_Save(IntPtr ipI, IntPtr ipStm, bool fClearDirty);

    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IPersistStream_GetSizeMax(IntPtr ipI, out ULARGE_INTEGER cbSize);

    //-----------------------------------------------------------------
    //
    // Methods...
    //
    //-----------------------------------------------------------------
    /// <summary>
    /// This method checks an objectís state for alterations since it was last saved. 
    /// If the object has been changed, true is returned; otherwise, false is returned.
    /// </summary>
    public bool IsDirty() 
    {
      // Only a return of exactly zero counts as dirty: a result of 1, or any negative code, gives
      // false, and this method never throws.
      return IPersistStream_IsDirty(m_ip) == 0;
    }

    /// <summary>
    /// This method instructs the object to initialize itself from the stream passed in the method, 
    /// to load it with the data it contained when it was stored to the stream by a previous invocation of IPersistStream::Save. 
    /// After IStorage or IStream is given to Load, it must be held by Load until the object is destroyed. 
    /// The object must maintain the object state at the time of the call to Load until 
    /// one of the following occurs:
    ///   1. The object receives a call to IMoniker::BindToObject passing grfMode=STGM_WRITE | STGM_READWRITE 
    ///      (meaning that someone wants to call IPersistStream::Save on the moniker object)
    ///   2. The object enters Running mode.
    /// </summary>
    /// <param name="ipStm">The method receives a reference to the IStream interface of the stream containing 
    /// the saved object. It calls the methods in this interface to read the object's data.</param>
    public void Load(IStream stream)
    {
      // A null stream is sent as a zero pointer; no reference is added on the managed side before
      // the native call.
      int hr = IPersistStream_Load(m_ip, 
        stream != null ? stream.m_ip : IntPtr.Zero);
      if (hr < 0) {
        throw new COMException("Failed to call method.", hr);
      }
    }

    /// <summary>
    /// This method Saves an object into the specified stream.
    /// </summary>
    /// <param name="ipStm">A reference to the IStream interface of the stream that will contain the object being saved.</param>
    /// <param name="bClearDirty">Indicates whether to clear the dirty flag of the IPersistStream in the same method 
    /// call after saving is done. true indicates that the flag should be cleared; false indicates that the 
    /// flag should be left unchanged.</param>
    public void Save(IStream stream, bool bClearDirty)
    {
      // bClearDirty goes through P/Invoke's default bool marshalling, a four-byte Win32 BOOL.
      int hr = IPersistStream_Save(m_ip, 
        stream != null ? stream.m_ip : IntPtr.Zero, 
        bClearDirty);
      if (hr < 0) {
        throw new COMException("Failed to call method.", hr);
      }
    }

    /// <summary>
    /// This method returns the size of the stream needed to save the object.
    /// </summary>
    /// <param name="CbSize">The maximum size, in bytes, of the object being saved.</param>
    public void GetSizeMax(out UInt64 ulSize)
    {
      // The size arrives as a ULARGE_INTEGER and is converted with ToUInt64 only after the HRESULT
      // check.
      ULARGE_INTEGER tmpLI;
      int hr = IPersistStream_GetSizeMax(m_ip, out tmpLI);
      if (hr < 0) {
        throw new COMException("Failed to call method.", hr);
      }
      ulSize = tmpLI.ToUInt64();
    }
  };
}
