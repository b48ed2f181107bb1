/*
 * Wraps a 24-byte block of unmanaged memory laid out as a COM VARIANT. FromObject maps a managed
 * value to a type code and writes it at offset 8. ToObject reads the value back according to that
 * code. Release frees both the owned contents and the block. FromObject and Release both go
 * through Clear, so a string or interface reference held from an earlier value is freed before it
 * is overwritten. After Release the pointer is zero, and further Release calls do nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GeoDatabase
{
    /// <summary>
    /// An unmanaged VARIANT that carries a value into or out of a native call.
    /// The memory belongs to this wrapper until Release (which clears the value like VariantClear).
    /// </summary>
    public class ComVariant
    {
        /// <summary>
        /// Native reference counting, used on interface pointers that the variant stores or drops.
        /// </summary>
        [DllImport("SystemUtilities")]
        private static extern uint AddRef(IntPtr ipI);
        [DllImport("SystemUtilities")]
        private static extern uint Release(IntPtr ipI);

        /// <summary>
        /// Standard OLE VARIANT type codes, kept in the first two bytes of the block.
        /// </summary>
        private const ushort VT_EMPTY = 0, VT_NULL = 1, VT_I2 = 2, VT_I4 = 3, VT_R4 = 4, VT_R8 = 5, VT_CY = 6,
            VT_DATE = 7, VT_BSTR = 8, VT_DISPATCH = 9, VT_ERROR = 10, VT_BOOL = 11, VT_UNKNOWN = 13,
            VT_I1 = 16, VT_UI1 = 17, VT_UI2 = 18, VT_UI4 = 19, VT_I8 = 20, VT_UI8 = 21, VT_INT = 22, VT_UINT = 23;

        // vt, three reserved words, then the 8-byte value (16 more bytes cover a record on 64 bit).
        private const int cbVariant = 24;
        /// <summary>
        /// The value starts after the 2-byte type and three 2-byte reserved words: 2 + 3 × 2 = 8.
        /// </summary>
        private const int ofsValue = 8;

        /// <summary>
        /// Owned by this wrapper, and zero once Release has run.
        /// </summary>
        private IntPtr m_ipVariant;

        public ComVariant()
        {
            m_ipVariant = Marshal.AllocHGlobal(cbVariant);
            // AllocHGlobal does not zero memory; without this loop the first Clear could read a
            // random type and free a random pointer.
            for (int i = 0; i < cbVariant; i++)
                Marshal.WriteByte(m_ipVariant, i, 0);
        }

        public IntPtr ToIntPtr()
        {
            return m_ipVariant;
        }

        /// <summary>
        /// Returns this so calls can chain, as in new ComVariant().FromObject(x).ToIntPtr().
        /// </summary>
        public ComVariant FromObject(object obj)
        {
            // Frees any BSTR or interface reference left by a previous value before the block is
            // reused.
            Clear();
            IntPtr ipVal = m_ipVariant + ofsValue;
            ushort vt;
            // null becomes VT_EMPTY and DBNull becomes VT_NULL; neither writes a value. bool true
            // is stored as -1, the all-ones VARIANT_TRUE.
            if (obj == null) vt = VT_EMPTY;
            else if (obj is DBNull) vt = VT_NULL;
            else if (obj is short) { vt = VT_I2; Marshal.WriteInt16(ipVal, (short)obj); }
            else if (obj is int) { vt = VT_I4; Marshal.WriteInt32(ipVal, (int)obj); }
            else if (obj is float) { vt = VT_R4; Marshal.WriteInt32(ipVal, BitConverter.SingleToInt32Bits((float)obj)); }
            else if (obj is double) { vt = VT_R8; Marshal.WriteInt64(ipVal, BitConverter.DoubleToInt64Bits((double)obj)); }
            else if (obj is decimal) { vt = VT_CY; Marshal.WriteInt64(ipVal, decimal.ToOACurrency((decimal)obj)); }
            else if (obj is DateTime) { vt = VT_DATE; Marshal.WriteInt64(ipVal, BitConverter.DoubleToInt64Bits(((DateTime)obj).ToOADate())); }
            else if (obj is string) { vt = VT_BSTR; Marshal.WriteIntPtr(ipVal, Marshal.StringToBSTR((string)obj)); }
            else if (obj is bool) { vt = VT_BOOL; Marshal.WriteInt16(ipVal, (short)((bool)obj ? -1 : 0)); }
            else if (obj is sbyte) { vt = VT_I1; Marshal.WriteByte(ipVal, (byte)(sbyte)obj); }
            else if (obj is byte) { vt = VT_UI1; Marshal.WriteByte(ipVal, (byte)obj); }
            else if (obj is ushort) { vt = VT_UI2; Marshal.WriteInt16(ipVal, (short)(ushort)obj); }
            else if (obj is uint) { vt = VT_UI4; Marshal.WriteInt32(ipVal, (int)(uint)obj); }
            else if (obj is long) { vt = VT_I8; Marshal.WriteInt64(ipVal, (long)obj); }
            else if (obj is ulong) { vt = VT_UI8; Marshal.WriteInt64(ipVal, (long)(ulong)obj); }
            else if (obj is ComObjectRoot)
            {
                // The variant holds its own reference, given back in Release.
                IntPtr ip = ((ComObjectRoot)obj).m_ip;
                // A zero interface pointer is stored without AddRef, and Clear skips Release for
                // it in the same way.
                if (ip != IntPtr.Zero)
                    AddRef(ip);
                vt = VT_UNKNOWN;
                Marshal.WriteIntPtr(ipVal, ip);
            }
            else
                throw new NotSupportedException("No VARIANT type for " + obj.GetType());
            // The type is written last. Example: FromObject(3.5) leaves 5 in the first two bytes
            // and the IEEE bits of 3.5 in the eight bytes at offset 8.
            Marshal.WriteInt16(m_ipVariant, (short)vt);
            return this;
        }

        public object ToObject()
        {
            IntPtr ipVal = m_ipVariant + ofsValue;
            ushort vt = (ushort)Marshal.ReadInt16(m_ipVariant);
            switch (vt)
            {
                case VT_EMPTY: return null;
                case VT_NULL: return DBNull.Value;
                case VT_I2: return Marshal.ReadInt16(ipVal);
                // VT_INT and VT_ERROR come back as a plain int, so the caller cannot tell them
                // apart from VT_I4.
                case VT_I4: case VT_INT: case VT_ERROR: return Marshal.ReadInt32(ipVal);
                case VT_R4: return BitConverter.Int32BitsToSingle(Marshal.ReadInt32(ipVal));
                case VT_R8: return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ipVal));
                case VT_CY: return decimal.FromOACurrency(Marshal.ReadInt64(ipVal));
                case VT_DATE: return DateTime.FromOADate(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ipVal)));
                case VT_BSTR:
                    IntPtr bstr = Marshal.ReadIntPtr(ipVal);
                    // A null BSTR is returned as an empty string rather than null.
                    return bstr == IntPtr.Zero ? string.Empty : Marshal.PtrToStringBSTR(bstr);
                case VT_BOOL: return Marshal.ReadInt16(ipVal) != 0;
                case VT_I1: return (sbyte)Marshal.ReadByte(ipVal);
                case VT_UI1: return Marshal.ReadByte(ipVal);
                // Unsigned codes reinterpret the stored bits: 0xFFFF written as short -1 reads
                // back as 65535.
                case VT_UI2: return (ushort)Marshal.ReadInt16(ipVal);
                case VT_UI4: case VT_UINT: return (uint)Marshal.ReadInt32(ipVal);
                case VT_I8: return Marshal.ReadInt64(ipVal);
                case VT_UI8: return (ulong)Marshal.ReadInt64(ipVal);
                // A dispatch pointer comes back as the same IUnknown wrapper type as an unknown
                // one.
                case VT_UNKNOWN:
                case VT_DISPATCH:
                    // The wrapper takes a reference of its own; the variant's one goes in Release.
                    return IUnknown.GetInstance<IUnknown>(Marshal.ReadIntPtr(ipVal), true);
                default:
                    throw new NotSupportedException("VARIANT type " + vt + " is not supported.");
            }
        }

        public void Release()
        {
            if (m_ipVariant == IntPtr.Zero)
                return;
            // Clear runs while the block is still allocated, because it reads the type and value
            // from it.
            Clear();
            Marshal.FreeHGlobal(m_ipVariant);
            m_ipVariant = IntPtr.Zero;
        }

        // Frees what the variant owns (string, interface reference) and leaves it VT_EMPTY.
        private void Clear()
        {
            IntPtr ipVal = m_ipVariant + ofsValue;
            ushort vt = (ushort)Marshal.ReadInt16(m_ipVariant);
            if (vt == VT_BSTR)
            {
                IntPtr bstr = Marshal.ReadIntPtr(ipVal);
                if (bstr != IntPtr.Zero)
                    Marshal.FreeBSTR(bstr);
            }
            else if (vt == VT_UNKNOWN || vt == VT_DISPATCH)
            {
                IntPtr ip = Marshal.ReadIntPtr(ipVal);
                if (ip != IntPtr.Zero)
                    Release(ip);
            }
            // Zeroing the whole block resets the type to VT_EMPTY, so a later Clear finds nothing
            // to free twice.
            for (int i = 0; i < cbVariant; i++)
                Marshal.WriteByte(m_ipVariant, i, 0);
        }
    }
}
