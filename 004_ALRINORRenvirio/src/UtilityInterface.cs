/*
 * Declares sequential-layout structures mirroring the OLE FILETIME and STATSTG records, so they
 * can be passed to the native stream functions.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
  /// <summary>
  /// Representation of an OLE COM FILETIME structure
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct FILETIME
  {
    public int dwHighDateTime;
    public int dwLowDateTime;
  };

  /// <summary>
  /// Representation of an OLE COM STATSTG structure
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct STATSTG
  {
    /// <summary>
    /// The name field is marshalled as a BSTR.
    /// </summary>
    [MarshalAs(UnmanagedType.BStr)]
    public string pwcsName;
    public int type;
    public ULARGE_INTEGER cbSize;
    public FILETIME mtime;
    public FILETIME ctime;
    public FILETIME atime;
    public int grfMode;
    public int grfLocksSupported;
    public IID clsid;
    public int grfStateBits;
    public int reserved;
  };
}
