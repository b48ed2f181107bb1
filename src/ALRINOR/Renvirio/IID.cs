using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
    //*------------------------------------------*
    // method: IID
    //*------------------------------------------*
    // Class IID for pet struct "IID".
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    public struct IID
    {
        // Struct member:
        public int Data1;
        public short Data2;
        public short Data3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Data4;

        // Constructor method for transforming GUID string to an IID.
        public IID(string clsid)
        {
            Guid guid = new Guid(clsid);
            byte[] arr = guid.ToByteArray();
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(arr, 0, 4);
                Array.Reverse(arr, 4, 2);
                Array.Reverse(arr, 6, 2);
            }

            this.Data4 = new byte[8];
            this.Data1 = System.BitConverter.ToInt32(arr, 0);
            this.Data2 = System.BitConverter.ToInt16(arr, 4);
            this.Data3 = System.BitConverter.ToInt16(arr, 6);
            for (int i = 8; i < 16; i++)
                this.Data4[i - 8] = arr[i];
        }
        // Another constructor method for creating IID with the given sequence value.
        public IID(int d1, short d2, short d3, byte b0, byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, byte b7)
        {
            this.Data1 = d1;
            this.Data2 = d2;
            this.Data3 = d3;
            this.Data4 = new byte[] { b0, b1, b2, b3, b4, b5, b6, b7 };
        }
    }
}
