/*
 * Wraps a native stream object with seeking, resizing, copying to another stream, commit and
 * revert, region locking, status and cloning. Each method wraps 64-bit managed values in
 * LARGE_INTEGER or ULARGE_INTEGER and passes m_ip to an exported function. It throws a
 * COMException only for a negative HRESULT and converts output values back to UInt64 after that
 * check. Reading and writing come from the _ISequentialStream base. StreamClass creates a fresh
 * native stream in its constructor and registers itself in the wrapper cache as an IStream.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
	/// <summary>
	/// COM representation for a stream byte container...
	/// </summary>
  [Guid("0000000C-0000-0000-C000-000000000046")]
  public class IStream : _ISequentialStream
  {
    //-----------------------------------------------------------------
    //
    // Native method declatations...
    //
    //-----------------------------------------------------------------
    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IStream_Seek(IntPtr ipI, LARGE_INTEGER libMove, int dwOrigin, out ULARGE_INTEGER libNewPosition);

    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IStream_SetSize(IntPtr ipI, ULARGE_INTEGER libNewSize);

    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IStream_CopyTo(IntPtr ipI, IntPtr pstm, ULARGE_INTEGER cb, out ULARGE_INTEGER cbRead, out ULARGE_INTEGER cbWritten);

    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IStream_Commit(IntPtr ipI, int grfCommitFlags);

    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IStream_Revert(IntPtr ipI);

    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IStream_LockRegion(IntPtr ipI, ULARGE_INTEGER libOffset, ULARGE_INTEGER cb, int dwLockType);

    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IStream_UnlockRegion(IntPtr ipI, ULARGE_INTEGER libOffset, ULARGE_INTEGER cb, int dwLockType);

    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IStream_Stat(IntPtr ipI, STATSTG statstg, int grfStatFlag);

    [DllImport(DllImportConstants.dllFileName, CallingConvention = CallingConvention.StdCall)]
    private static extern int IStream_Clone(IntPtr ipI, out IntPtr ippstm);

    //-----------------------------------------------------------------
    //
    // Methods...
    //
    //-----------------------------------------------------------------
    /// <summary>
    /// This method changes the seek pointer to a new location.
    /// </summary>
    /// <param name="CbLibMove">The displacement to be added to the location indicated by the dwOrigin parameter. 
    /// If dwOrigin is STREAM_SEEK_SET, this is interpreted as an unsigned value rather than a signed value.</param>
    /// <param name="dwOrigin">The origin for the displacement specified in dlibMove. 
    /// The origin can be the beginning of the file (STREAM_SEEK_SET = 0), 
    /// the current seek pointer (STREAM_SEEK_CUR = 1), or the end of the file (STREAM_SEEK_END = 2).</param>
    /// <param name="UlNewPosition">Specifies a ULARGE_INTEGER that receives the new seek pointer. 
    /// This parameter can be NULL, in which case the new seek pointer is not returned.</param>
    public void Seek(Int64 lMove, int nOrigin, out UInt64 ulNewPosition)
    {
      ULARGE_INTEGER ulNewPos;
      // lMove is signed and wrapped in LARGE_INTEGER. With origin 2 on a 100-byte stream, a move
      // of -10 leaves the new position at 90.
      int hr = IStream_Seek(m_ip, new LARGE_INTEGER(lMove), nOrigin, out ulNewPos);
      if (hr < 0) {
        throw new COMException("Failed to call method.", hr);
      }
      ulNewPosition = ulNewPos.ToUInt64();
    }

    /// <summary>
    /// This method changes the size of the stream object.
    /// </summary>
    /// <param name="IlbNewSize">Specifies the new size of the stream as a number of bytes.</param>
    public void SetSize(UInt64 ulNewSize)
    {
      // The new size is wrapped as ULARGE_INTEGER and sent unchanged.
      int hr = IStream_SetSize(m_ip, new ULARGE_INTEGER(ulNewSize));
      if (hr < 0) {
        throw new COMException("Failed to call method.", hr);
      }
    }

    /// <summary>
    /// This method copies a specified number of bytes from the current seek pointer in the stream to the current seek pointer in another stream.
    /// </summary>
    /// <param name="psm">A pointer to the destination stream.</param>
    /// <param name="cb">The number of bytes to copy from the source stream.</param>
    /// <param name="cbRead"> On return, points to the actual number of bytes read from the source. 
    /// This parameter can be NULL if no value is desired.</param>
    /// <param name="cbWritten">On return, points to the actual number of bytes written to the destination. 
    /// This parameter can be NULL if no value is desired.</param>
    public void CopyTo(IStream stm, UInt64 cb, out UInt64 cbRead, out UInt64 cbWritten)
    {
      ULARGE_INTEGER tmpRead;
      ULARGE_INTEGER tmpWritten;
      // A null destination is sent as a zero pointer. cb is an upper bound; the actual counts come
      // back in cbRead and cbWritten and can be smaller, for example when the source reaches its
      // end first.
      int hr = IStream_CopyTo(m_ip, 
        stm != null ? stm.m_ip : IntPtr.Zero, 
        new ULARGE_INTEGER(cb), out tmpRead, out tmpWritten);
      if (hr < 0) {
        throw new COMException("Failed to call method.", hr);
      }
      cbRead = tmpRead.ToUInt64();
      cbWritten = tmpWritten.ToUInt64();
    }

    /// <summary>
    /// This method ensures that any changes made to a stream object open 
    /// in transacted mode are reflected in the parent storage.
    /// </summary>
    /// <param name="grfCommitFlags">The grfCommitFlags values used in the following method calls are documented in the description of the grfCommitFlags parameter of the IStorage::Commit method.</param>
    public void Commit(int grfCommitFlags)
    {
      // grfCommitFlags is forwarded unchanged as an int.
      int hr = IStream_Commit(m_ip, grfCommitFlags);
      if (hr < 0) {
        throw new COMException("Failed to call method.", hr);
      }
    }

    /// <summary>
    /// This method discards all changes that have been made to a transacted stream since 
    /// the last IStream::Commit call.
    /// </summary>
    public void Revert()
    {
      int hr = IStream_Revert(m_ip);
      if (hr < 0) {
        throw new COMException("Failed to call method.", hr);
      }
    }

    /// <summary>
    /// This method restricts access to the specified range of bytes in the stream.
    /// </summary>
    /// <param name="libOffset">Byte offset of the first byte in the range to be restricted.</param>
    /// <param name="cb">Length, in bytes, of the range to be restricted.</param>
    /// <param name="dwLockType">The requested restrictions on accessing the range. See Defining LockType</param>
    public void LockRegion(UInt64 ulOffset, UInt64 cb, int nLockType)
    {
      // Offset and length are both wrapped as ULARGE_INTEGER. nLockType is forwarded unchanged and
      // must match the value later given to UnlockRegion for the same range.
      int hr = IStream_LockRegion(m_ip, 
                  new ULARGE_INTEGER(ulOffset), new ULARGE_INTEGER(cb), nLockType);
      if (hr < 0) {
        throw new COMException("Failed to call method.", hr);
      }
    }

    /// <summary>
    /// This method removes the access restriction on a range of bytes previously 
    /// restricted with the IStream::LockRegion method.
    /// </summary>
    /// <param name="libOffset">Byte offset of the first byte in the range where the access restriction is to be removed.</param>
    /// <param name="cb">Length, in bytes, of the range where the access restriction is to be removed.</param>
    /// <param name="dwLockType">The access restrictions previously placed on the range. See Defining LockType </param>
    public void UnlockRegion(UInt64 ulOffset, UInt64 cb, int nLockType)
    {
      int hr = IStream_UnlockRegion(m_ip, 
                  new ULARGE_INTEGER(ulOffset), new ULARGE_INTEGER(cb), nLockType);
      if (hr < 0) {
        throw new COMException("Failed to call method.", hr);
      }
    }

    /// <summary>
    /// This method retrieves the STATSTG structure for this stream.
    /// </summary>
    /// <param name="pstatstg">When this method returns, contains a pointer to the STATSTG structure 
    /// for this stream. Most members of the STATSTG structure contain valid data. 
    /// However, if STATFLAG_NONAME was specified, the pwcsName member is 0.</param>
    /// <param name="grfStatFlag">Values taken from the STATFLAG enumeration that requests that 
    /// this method not return certain information in the STATSTG structure, which may then save 
    /// a memory allocation operation.</param>
    public void Stat(STATSTG statstg, int grfStatFlag)
    {
      int hr = IStream_Stat(m_ip, statstg, grfStatFlag);
      if (hr < 0) {
        throw new COMException("Failed to call method.", hr);
      }
    }

    /// <summary>
    /// This method creates a new stream object with its own seek pointer that references the same bytes as the original stream.
    /// </summary>
    /// <param name="ppstm">When this method returns, contains a pointer, whose value is null if IStream::Clone fails, to the newly created stream object.</param>
    public void Clone(out IStream stm)
    {
      IntPtr ippstm;
      // The clone's pointer is wrapped through GetInstance on the ComObject<ISequentialStream>
      // base that IStream derives from. A cached IStream wrapper for that pointer is reused;
      // otherwise a new one is created.
      int hr = IStream_Clone(m_ip, out ippstm);
      if (hr < 0) {
        throw new COMException("Failed to call method.", hr);
      }
      // Create an IStream object from a pointer
      stm = ComObject<ISequentialStream>.GetInstance<IStream>(ippstm, false);
    }
  }

  /// <summary>
  /// Instance of a COM Stream object.
  /// </summary>
  [Guid("1C825D28-99E1-4E2D-A7C3-C0A903E6C479")]
  public class StreamClass : IStream
  {
    /// <summary>
    /// No calling convention is given, so the DllImport default for the platform applies.
    /// </summary>
    [DllImport(DllImportConstants.dllFileName)]
    private static extern int StreamClass_CreateInstance(out IntPtr ipInterface);

    /// <summary>
    /// Default constructor of a Stream.
    /// </summary>
    public StreamClass() 
    {
      // The factory result is registered under typeof(IStream), so later IStream lookups for this
      // pointer find this StreamClass object. A failing factory makes the constructor throw.
      CreateInstance<IStream>(StreamClass_CreateInstance);
    }
  }
}
