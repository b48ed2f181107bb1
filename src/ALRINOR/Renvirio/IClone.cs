/*
 * Wraps a native cloning component. Assign, Clone and IsEqual each pass m_ip and the other
 * wrapper's pointer to an exported function, and throw a COMException only when the returned
 * HRESULT is negative.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
  /// <summary>
  /// representation for the managed IClone wrapper...
  /// </summary>
  [Guid("61354FDB-DEBA-4B10-9C78-1DE3E4755933")]
  public class IClone : ComObject<IClone>
  {
    //-----------------------------------------------------------------
    //
    // Constructor...
    //
    //-----------------------------------------------------------------
    public IClone() { }

    //-----------------------------------------------------------------
    //
    // Native method declatations...
    //
    //-----------------------------------------------------------------
    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IClone_Assign(IntPtr ipI, IntPtr ipOtherObject);

    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IClone_Clone(IntPtr ipI, out IntPtr ipOtherObject);

    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IClone_IsEqual(IntPtr ipI, IntPtr ipOtherObject, out bool bIsEqual);

    //-----------------------------------------------------------------
    //
    // Methods...
    //
    //-----------------------------------------------------------------
    /// <summary>
    /// 
    /// </summary>
    /// <param name="OtherObject"></param>
    public void Assign(IClone OtherObject)
    {
      // A null argument is sent as a zero pointer; what that means is left to the native side.
      int hr = IClone_Assign(m_ip, 
        OtherObject != null ? OtherObject.m_ip : IntPtr.Zero);
      if (hr < 0) {
        throw new COMException("Failed to call method.", hr);
      }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="OtherObject"></param>
    public IClone Clone()
    {
      IntPtr ipInterface;
      int hr = IClone_Clone(m_ip, out ipInterface);
      if (hr < 0) {
        throw new COMException("Failed to call method.", hr);
      }
      // The clone's pointer goes through GetInstance without AddRef, so a cached IClone wrapper
      // for it is reused. A zero pointer returned with a success code yields null.
      return GetInstance<IClone>(ipInterface);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="OtherObject"></param>
    public bool IsEqual(IClone OtherObject)
    {
      bool bEqual;
      int hr = IClone_IsEqual(m_ip, 
        OtherObject != null ? OtherObject.m_ip : IntPtr.Zero, 
        out bEqual);
      if (hr < 0) {
        throw new COMException("Failed to call method.", hr);
      }
      // A positive success code still reaches this return, so bEqual is handed back for any
      // non-negative hr.
      return bEqual;
    }
  };
}
