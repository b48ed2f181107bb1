/*
 * Wraps sequential reading and writing on a native stream. Both methods stage the data in an
 * unmanaged buffer from Marshal.AllocHGlobal, because the native functions take a raw pointer. The
 * buffer is freed in a finally block whether the call succeeds or throws. ISequentialStream adds
 * only an implicit conversion from IStream through QueryInterface.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
  /// <summary>
  /// Managed representation for a COM object implementing ISequentialStream.
  /// The method in this interface support sequential access to a stream object.
  /// </summary>
  [Guid("D4BEE5C8-2C30-43EE-8A7A-1156B398DFEE")]
  public class _ISequentialStream : ComObject<ISequentialStream>
  {
    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int ISequentialStream_Read(IntPtr ipI, IntPtr ip, uint cb, out uint ipcbRead);

    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int ISequentialStream_Write(IntPtr ipI, IntPtr ip, uint cb, out uint ipcbWritten);

    /// <summary>
    /// This method reads a specified number of bytes from the stream object into memory 
    /// starting at the current seek pointer.
    /// </summary>
    /// <param name="arr">On return, contains a copy of memory.</param>
    /// <param name="ulSize">Exact number of bytes to be read from the stream.</param>
    /// <param name="ulRead">A pointer to a ULONG variable that receives the actual number of bytes of data that were read from the stream object. The callerhat actually read the number of bytes returned.</param>
    public void Read(byte[] arr, uint ulSize, out uint ulRead)
    {
      IntPtr pv = IntPtr.Zero;
      try {
        // ulSize is cast to int for the allocation and the copy, so it must not exceed
        // int.MaxValue.
        pv = Marshal.AllocHGlobal((int)ulSize);
        int hr = ISequentialStream_Read(m_ip, pv, ulSize, out ulRead);
        if (hr < 0) {
          throw new COMException("Failed to call method.", hr);
        }
        // Copies ulSize bytes from the buffer into arr starting at index 0, so arr must hold at
        // least ulSize bytes or Marshal.Copy throws.
        Marshal.Copy(pv, arr, 0, (int)ulSize);
      }
      finally {
        // pv stays zero if the allocation itself failed, and then nothing is freed.
        if (pv != IntPtr.Zero) {
          Marshal.FreeHGlobal(pv);
        }
      }
    }

    /// <summary>
    /// This method writes a specified number of bytes into the stream object 
    /// starting at the current seek pointer.
    /// </summary>
    /// <param name="arr"> Pointer to a byte array that contains the data to be written to the stream.</param>
    /// <param name="ulSize">Exact number of bytes to be written to the stream.</param>
    /// <param name="Written">A pointer to a ULONG variable that receives the actual number of bytes of data that were written to the stream object. The caller should use this value to determine whether writing took place at the end of the object.</param>
    public void Write(byte[] arr, uint ulSize, out uint ulWritten)
    {
      IntPtr pv = IntPtr.Zero;
      try {
        pv = Marshal.AllocHGlobal((int)ulSize);
        // The caller's bytes are copied into unmanaged memory before the native write; arr must
        // hold at least ulSize bytes.
        Marshal.Copy(arr, 0, pv, (int)ulSize);
        int hr = ISequentialStream_Write(m_ip, pv, ulSize, out ulWritten);
        if (hr < 0) {
          throw new COMException("Failed to call method.", hr);
        }
      }
      finally {
        if (pv != IntPtr.Zero) {
          Marshal.FreeHGlobal(pv);
        }
      }
    }
  }

	/// <summary>
	/// Managed representation for a COM object implementing ISequentialStream.
	/// The method in this interface support sequential access to a stream object.
	/// </summary>
  [Guid("0C733A30-2A1C-11CE-ADE5-00AA0044773D")]
  public class ISequentialStream : _ISequentialStream
  {
    /// <summary>
    /// Converting an IStream runs a native QueryInterface for the sequential interface; a null
    /// source gives null.
    /// </summary>
    public static implicit operator ISequentialStream(IStream i) 
    {
      return ((i != null) ? (i.QueryInterface<ISequentialStream>()) : (null));
    }
  }
}
