/*
 * Reads and writes a fixed-layout binary record on a stream, either in whole bytes or as bit
 * fields packed most significant bit first. Whole-byte reads load bytes into a shared buffer, add
 * them to a running checksum and reinterpret them in machine byte order. The bit readers take
 * successive fields from that same buffer, so a byte read of the packed bytes must come before the
 * bit reads that split them. Bit writes collect fields in the same buffer and send each finished
 * byte to the stream, holding any partial byte until FlushWriteBuffer pads it out. Strings are
 * stored in fixed-size, zero-padded fields.
 */
using System;
using System.IO;
using System.Text;

namespace ALRINOR.Renvirio.Data
{
  public abstract class DataStorageRecord<T>
  {
    //--------------------------------------------------------------------
    private   byte[] m_byBuf = new byte[8];
    /// <summary>
    /// Base position of the record in the stream; Seek adds it to the offset whatever the origin.
    /// </summary>
    protected long            m_lOfs;
    protected Stream          m_stm;
    /// <summary>
    /// Sum of every byte read through Read(int) and Read(byte[], int, int). It is kept in 16 bits,
    /// so it wraps modulo 65536 under unchecked arithmetic; writes never change it.
    /// </summary>
    protected UInt16          m_unChecksum;
    /// <summary>
    /// Bit position inside m_byBuf, counted from the most significant bit of byte 0. It marks the
    /// next field to read or the next free bit to write, and Read(int) resets it to zero.
    /// </summary>
    private   int             m_nBitIndex = 0;
    //--------------------------------------------------------------------
    public abstract T Type
    {
      get;
    }
    //--------------------------------------------------------------------
    public abstract void Save(Stream stm);
    public abstract void Load(Stream stm);
    //--------------------------------------------------------------------
    protected void Seek(long offset, System.IO.SeekOrigin loc)
    {
      // With SeekOrigin.Begin this lands at m_lOfs + offset, and m_lOfs is added for Current and
      // End as well.
      m_stm.Seek(m_lOfs + offset, loc);
    }
    //--------------------------------------------------------------------
    protected byte ReadByte()
    {
      // Each fixed-size reader loads its bytes into m_byBuf through Read(int), which also resets
      // the bit position, then reinterprets them in the machine's byte order.
      Read(1);
      return m_byBuf[0];
    }
    protected sbyte ReadSByte()
    {
      Read(1);
      unsafe
      {
        return (sbyte)m_byBuf[0];
      }
    }
    protected unsafe Int16 ReadInt16()
    {
      Read(2);
      fixed (byte* pShort = m_byBuf)
        return *(Int16*)pShort;
    }
    protected unsafe UInt16 ReadUInt16()
    {
      Read(2);
      fixed (byte* pShort = m_byBuf)
        return *(UInt16*)pShort;
    }
    protected unsafe Int32 ReadInt32()
    {
      Read(4);
      fixed (byte* pInteger = m_byBuf)
        return *(Int32*)pInteger;
    }
    protected unsafe UInt32 ReadUInt32()
    {
      Read(4);
      fixed (byte* pInteger = m_byBuf)
        return *(UInt32*)pInteger;
    }
    protected unsafe float ReadFloat()
    {
      Read(4);
      fixed (byte* pFloat = m_byBuf)
        return *(float*)pFloat;
    }
    protected unsafe double ReadDouble()
    {
      Read(8);
      fixed (byte* pDouble = m_byBuf)
        return *(double*)pDouble;
    }
    /// <summary>
    /// The method's own T hides the class's T. Reads s bytes and converts them to the enum's
    /// underlying type: one byte is taken as byte or sbyte to match that type, two as Int16, four
    /// as Int32.
    /// </summary>
    protected unsafe T ReadEnum<T>(int s)
    {
      Read(s);
      object e = null;
      fixed (byte* pByte = m_byBuf)
      {
        switch (s)
        {
          case 1: e = Enum.GetUnderlyingType(typeof(T)) == typeof(byte) ? (object)m_byBuf[0] : (object)(sbyte)m_byBuf[0]; break;
          case 2: e = *(Int16*)pByte; break;
          case 4: e = *(Int32*)pByte; break;
        }
      }
      // Any size other than 1, 2 or 4 leaves e null, and the conversion then fails instead of
      // returning a value.
      return (T)Convert.ChangeType(e, Enum.GetUnderlyingType(typeof(T)));
    }
    //--------------------------------------------------------------------
    protected byte ReadByte(int nNumBits)
    {
      unsafe
      {
        // Bit readers never touch the stream. They take the next nNumBits from m_byBuf, which a
        // prior Read(int) must have filled, and reinterpret the returned bytes, which are in
        // machine order.
        fixed(byte* pByte = &Read(1, nNumBits, false)[0])
          return *pByte;
      }
    }
    //--------------------------------------------------------------------
    protected sbyte ReadSByte(int nNumBits)
    {
      unsafe
      {
        fixed (byte* pByte = &Read(1, nNumBits, true)[0])
          return *((sbyte*)pByte);
      }
    }
    //--------------------------------------------------------------------
    protected Int16 ReadInt16(int nNumBits)
    {
      unsafe
      {
        fixed (byte* pByte = &Read(2, nNumBits, true)[0])
          return *(Int16*)pByte;
      }
    }
    //--------------------------------------------------------------------
    protected UInt16 ReadUInt16(int nNumBits)
    {
      unsafe
      {
        fixed (byte* pByte = &Read(2, nNumBits, false)[0])
          return *(UInt16*)pByte;
      }
    }
    //--------------------------------------------------------------------
    protected Int32 ReadInt32(int nNumBits)
    {
      unsafe
      {
        fixed (byte* pByte = &Read(4, nNumBits, true)[0])
          return *(Int32*)pByte;
      }
    }
    //--------------------------------------------------------------------
    protected UInt32 ReadUInt32(int nNumBits)
    {
      unsafe
      {
        fixed (byte* pByte = &Read(4, nNumBits, false)[0])
          return *(UInt32*)pByte;
      }
    }
    //--------------------------------------------------------------------
    protected Int64 ReadInt64(int nNumBits)
    {
      unsafe
      {
        fixed (byte* pByte = &Read(8, nNumBits, true)[0])
          return *(Int64*)pByte;
      }
    }
    //--------------------------------------------------------------------
    protected UInt64 ReadUInt64(int nNumBits)
    {
      unsafe
      {
        // Reads as Int64 and casts, which keeps the bit pattern unchanged.
        fixed (byte* pByte = &Read(8, nNumBits, false)[0])
          return (UInt64)(*(Int64*)pByte);
      }
    }
    //--------------------------------------------------------------------
    protected void Read(int nBytesToRead)
    {
      // Resetting the bit position ties later bit reads to the bytes just loaded, so fields are
      // counted from the start of this chunk.
      m_nBitIndex = 0;
      if (nBytesToRead > m_byBuf.Length)
        m_byBuf = new byte[nBytesToRead];
      // A short read from the stream, including one at its end, throws EndOfStreamException.
      if (m_stm.Read(m_byBuf, 0, nBytesToRead) != nBytesToRead)
        throw new System.IO.EndOfStreamException();
      for (int i = 0; i < nBytesToRead; i++)
        m_unChecksum += m_byBuf[i];
    }
    //--------------------------------------------------------------------
    protected void Read(out String val, int size, Encoding ec)
    {
      // size counts characters, and for Encoding.Unicode each character takes two bytes. All size
      // bytes are consumed and checksummed, whatever the string length.
      if (ec == Encoding.Unicode) size *= 2;
      int i;
      byte[] aryStr = new byte[size];
      for (i = 0; i < size; i++) aryStr[i] = 0;
      Read(aryStr, 0, size);
      // The terminator is one zero byte for single-byte encodings and UTF-8, and two zero bytes
      // otherwise.
      int ZeroCount = (ec.IsSingleByte || ec is UTF8Encoding) ? 1 : 2;
      int count = 0;
      for (i = 0; i < size && count != ZeroCount; i++)
        count = ((aryStr[i] == 0 && (count > 0 || i % ZeroCount == 0)) ? count + 1 : 0);
      // i ends just past the terminator, so i - ZeroCount bytes come before it, and a field that
      // starts with the terminator gives "". If no terminator is found, i equals size and the last
      // ZeroCount bytes are left out.
      val = ((i > ZeroCount) ? ec.GetString(aryStr, 0, i - ZeroCount) : "");
    }
    //--------------------------------------------------------------------
    protected void Read(byte[] byBuffer, int nOffset, int nCount)
    {
      // Fills the caller's array rather than m_byBuf and leaves the bit position alone. A short
      // read throws, and the bytes read go into the checksum.
      if (m_stm.Read(byBuffer, nOffset, nCount) != nCount)
        throw new EndOfStreamException();
      for (int i = nOffset; i < nOffset + nCount; i++)
        m_unChecksum += byBuffer[i];
    }
    //--------------------------------------------------------------------
    protected unsafe void Write(byte val)
    {
      // Whole-value writes copy the value's bytes in machine order straight to the stream,
      // bypassing the bit buffer and the checksum. Any pending bits must be flushed first, or they
      // will land after these bytes.
      Write(&val, 1);
    }
    protected unsafe void Write(sbyte val)
    {
      Write((byte*)&val, 1);
    }
    protected unsafe void Write(Int16 val)
    {
      Write((byte*)&val, 2);
    }
    protected unsafe void Write(UInt16 val)
    {
      Write((byte*)&val, 2);
    }
    protected unsafe void Write(Int32 val)
    {
      Write((byte*)&val, 4);
    }
    protected unsafe void Write(UInt32 val)
    {
      Write((byte*)&val, 4);
    }
    protected unsafe void Write(float val)
    {
      Write((byte*)&val, 4);
    }
    protected unsafe void Write(double val)
    {
      Write((byte*)&val, 8);
    }
    //--------------------------------------------------------------------
    protected void Write(sbyte val, byte nNumBits)
    {
      Write((byte)val, nNumBits);
    }
    protected void Write(byte val, byte nNumBits)
    {
      if (nNumBits > 8)
        throw new System.Exception();
      Write(new byte[] { val }, nNumBits);
    }
    protected void Write(Int16 val, byte nNumBits)
    {
      Write((UInt16)val, nNumBits);
    }
    protected void Write(UInt16 val, byte nNumBits)
    {
      if (nNumBits > 16)
        throw new System.Exception();
      // Swapping to big-endian puts the most significant byte first, so the bit writer, which
      // takes the trailing bytes, gets the low nNumBits of the value.
      if (BitConverter.IsLittleEndian)
        val = (UInt16)((val >> 8) | (val << 8));
      Write(BitConverter.GetBytes(val), nNumBits);
    }
    protected void Write(Int32 val, byte nNumBits)
    {
      Write((uint)val, nNumBits);
    }
    protected void Write(uint val, byte nNumBits)
    {
      if (nNumBits > 32)
        throw new System.Exception();
      // Reverses all four bytes, for the same reason as in the 16-bit writer.
      if (BitConverter.IsLittleEndian)
        val = (val >> 24) | ((val >> 8) & 0xFF00) | ((val & 0xFF00) << 8) | ((val & 0xFF) << 24);
      Write(BitConverter.GetBytes(val), nNumBits);
    }
    protected void Write(byte[] byVal, byte nNumBits)
    {
      int byteIndexOfBufferEnding;
      int nNumBytes;
      int i;
      // Number of bytes that hold nNumBits; for example, 12 bits need 2. Only the last that many
      // bytes of byVal are written.
      nNumBytes = (nNumBits - 1) / 8 + 1;
      if (nNumBytes < 0)
        throw new System.Exception();
      for (i = byVal.Length - nNumBytes; i < byVal.Length; i++)
      {
        int nBitsLeftToWrite;
        int byIndexInByBitsToWrite;
        int nNumBitsInGivenByteArray;
        int byteArrayIndex;
        int byByteInByBitsToWriteFreeSpace;
        byteIndexOfBufferEnding = m_nBitIndex % 8;
        byByteInByBitsToWriteFreeSpace = 8 - byteIndexOfBufferEnding;
        byteArrayIndex = m_nBitIndex / 8;
        // The first byte taken carries the leftover nNumBits % 8 high bits, or 8 if nNumBits
        // divides evenly. Because nNumBits then drops by that count, each later byte carries 8.
        // For 0x0ABC with 12 bits, the 4 bits of A go first, then the 8 bits of BC.
        nNumBitsInGivenByteArray = nNumBits % 8;
        if (nNumBitsInGivenByteArray == 0)
          nNumBitsInGivenByteArray = 8;
        // Bits are ORed into place, which relies on the target bits being zero. If the field fits
        // in the free bits of the current byte, it is shifted up against the bits already there.
        if (nNumBitsInGivenByteArray <= byByteInByBitsToWriteFreeSpace)
        {
          m_byBuf[byteArrayIndex] |= (byte)((byVal[i] & (0xFF >> (8 - nNumBitsInGivenByteArray))) << (byByteInByBitsToWriteFreeSpace - nNumBitsInGivenByteArray));
        }
        else
        {
          // Otherwise the field is split: its high bits fill the current byte and the rest goes to
          // the top of the next one. With 5 bits already used and the 5-bit value 10110, the bits
          // 101 complete the byte and 10 starts the next, leaving the position at 10.
          nBitsLeftToWrite = nNumBitsInGivenByteArray - byByteInByBitsToWriteFreeSpace;
          m_byBuf[byteArrayIndex] |= (byte)((byVal[i] >> nBitsLeftToWrite) & (0xFF >> (8 - byByteInByBitsToWriteFreeSpace)));
          m_byBuf[++byteArrayIndex] |= (byte)((byVal[i] << (8 - nBitsLeftToWrite)));
        }
        m_nBitIndex += nNumBitsInGivenByteArray;
        nNumBits -= (byte)nNumBitsInGivenByteArray;
      }
      // Each completed byte is sent to the stream. The partial byte, if any, moves to index 0 and
      // the rest is zeroed for the next OR; in the example above, one byte is written and the
      // position becomes 2.
      nNumBytes = m_nBitIndex / 8;
      if (nNumBytes >= 1)
      {
        Write(m_byBuf, 0, nNumBytes);
        m_nBitIndex = m_nBitIndex % 8;
        m_byBuf[0] = m_byBuf[nNumBytes];
        Array.Clear(m_byBuf, 1, m_byBuf.Length - 1);
      }
    }
    //--------------------------------------------------------------------
    protected void Write(String val, int size, Encoding ec)
    {
      // size counts characters. It is checked before encoding and again against the encoded byte
      // count, and exceeding either limit raises OverflowException.
      if (val != null && val.Length > size)
        throw (new System.OverflowException());
      if (ec == Encoding.Unicode) size *= 2;
      byte[] aryStr = new byte[size];
      Array.Clear(aryStr, 0, size);
      if (val != null && val.Length > 0)
      {
        // The text is re-encoded from UTF-16 into ec; a null or empty string leaves the field all
        // zero.
        byte[] aryEnc = Encoding.Convert(Encoding.Unicode, ec, Encoding.Unicode.GetBytes(val));
        if (aryEnc.Length > size)
          throw (new System.OverflowException());
        aryEnc.CopyTo(aryStr, 0);
        // The last byte, or the last two for Encoding.Unicode, is forced to zero so the reader
        // always finds a terminator. A string that fills the field therefore loses its last
        // character: "ABCD" in a 4-byte ASCII field is stored as "ABC".
        aryStr[size - 1] = 0;
        if (ec == Encoding.Unicode)
          aryStr[size - 2] = 0;
      }
      m_stm.Write(aryStr, 0, size);
    }
    //--------------------------------------------------------------------
    protected void Write(byte[] byBuffer, int nOffset, int nCount)
    {
      m_stm.Write(byBuffer, nOffset, nCount);
    }
    //--------------------------------------------------------------------
    /// Clears the internal write buffer.
    protected void ClearWriteBuffer()
    {
      m_nBitIndex = 0;
      Array.Clear(m_byBuf, 0, m_byBuf.Length);
    }
    /// <summary> writes to disk and clears the internal buffer </summary>
    protected void FlushWriteBuffer()
    {
      // Rounds up, so a partial byte is written with its unused low bits zero.
      int nNumBytes = m_nBitIndex / 8;
      if ((m_nBitIndex % 8) > 0)    // write last incomplete byte
        nNumBytes++;
      if (nNumBytes > 0)            // do only if there is something to do
      {
        Write(m_byBuf, 0, nNumBytes);
        ClearWriteBuffer();
      }
    }
    //--------------------------------------------------------------------
    byte[] Read(int nNumBits, bool bSigned)
    {
      int startBit = m_nBitIndex;
      int endBit = m_nBitIndex + nNumBits - 1;
      // Rejects a zero or negative bit count and any field that would run past the end of m_byBuf.
      // The check is against the buffer size, not the number of bytes last read.
      if ((endBit < startBit) || (endBit >= m_byBuf.Length * 8))
        throw (new System.Exception("InvalidDataException"));

      int endByte = endBit / 8;

      // The field's last bit sets both shifts. Each output byte joins the tail of one buffer byte
      // with the head of the next, built from the end of the field backwards.
      int startBitShr = (endBit + 1) % 8;
      int endBitShl = (startBitShr == 0) ? 0 : 8 - startBitShr;

      int newByteLength = (int)Math.Ceiling((double)nNumBits / 8);
      byte[] ret = new byte[newByteLength];
      // Example: at position 3, reading 7 bits gives endBit 9 and shifts of 2 and 6. The single
      // output byte is buffer byte 0 shifted left by 2, joined with the top 2 bits of byte 1.
      for (int i = newByteLength - 1, j = endByte; i >= 0; i--, j--)
        ret[i] = (byte)(((endBitShl == 0 || j == 0) ? 0 : (byte)(m_byBuf[j - 1] << startBitShr)) | (byte)(m_byBuf[j] >> endBitShl));

      // When the width is not a whole number of bytes, the first output byte still holds bits from
      // before the field. They are masked off, or, for a signed field whose top bit is set,
      // replaced by ones; a signed 3-bit 101 becomes 11111101, which is -3.
      int nBitsInFirstByte = (nNumBits) % 8;
      if (nBitsInFirstByte > 0)
      {
        byte toClear = 0;
        if (bSigned && (ret[0] & (1 << (nBitsInFirstByte - 1))) != 0)
        {
          for (int i = 0; i < 8 - nBitsInFirstByte; i++)
            toClear = (byte)((toClear >> 1) | (0x80));
          ret[0] |= toClear;
        }
        else
        {
          for (int i = 0; i < nBitsInFirstByte; i++)
            toClear = (byte)((toClear << 1) | (0x01));
          ret[0] &= toClear;
        }
      }
      // Output is built most significant byte first and is reversed on little-endian machines so
      // callers can reinterpret it directly.
      if (BitConverter.IsLittleEndian)
        for (int i = 0, j = ret.Length - 1; i < j; i++, j--)
        {
          byte b = ret[i];
          ret[i] = ret[j];
          ret[j] = b;
        }
      m_nBitIndex += nNumBits;
      return ret;
    }
    //--------------------------------------------------------------------
    byte[] Read(int nSizeOfType, int nNumBits, bool bSigned)
    {
      // Widens the field to the target type's size; a result that is already that long is returned
      // as is.
      if (nNumBits > nSizeOfType * 8)
        throw (new System.Exception("InvalidDataException"));
      byte[] byTmp = Read(nNumBits, bSigned);
      if (nSizeOfType <= byTmp.Length)
        return byTmp;
      byte[] byRes = new byte[nSizeOfType];
      for (int i = 0; i < byTmp.Length; i++)
        byRes[i] = byTmp[i];
      if (bSigned)
      {
        // On little-endian machines the last copied byte is the most significant, and after the
        // sign fill its top bit is the sign. If that bit is set, the extra bytes become 0xFF: a
        // signed 5-bit 10110 read as Int16 gives F6 then FF, which is -10.
        int nIdx = BitConverter.IsLittleEndian ? byTmp.Length - 1 : 0;
        if ((byRes[nIdx] & 0x80) != 0)
          for (int i = byTmp.Length; i < byRes.Length; i++)
            byRes[i] = 0xFF;
      }
      return byRes;
    }
    //--------------------------------------------------------------------
    unsafe void Write(byte* pby, int nBytesToWrite)
    {
      // Bytes go to the stream one at a time through WriteByte.
      for (int i = 0; i < nBytesToWrite; i++)
        m_stm.WriteByte(pby[i]);
    }
  }
}
