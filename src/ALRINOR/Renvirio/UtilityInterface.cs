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
    public int dwLowDateTime;
    public int dwHighDateTime;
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

  /// <summary>
  /// OLE stream flags (the STREAM_SEEK origins that IStream.Seek takes)
  /// </summary>
  public static class STATSTG_FLAGS
  {
    public enum STREAM_SEEK : int
    {
      STREAM_SEEK_SET = 0,
      STREAM_SEEK_CUR = 1,
      STREAM_SEEK_END = 2
    }
  }
}
