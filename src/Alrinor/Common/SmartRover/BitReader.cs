using System;

namespace Alrinor.Common.SmartRover
{
    internal class BitReader
    {
        private const int BitsPerByte = 8;

        /// <summary>
        /// Size of UInt32 in bits.
        /// </summary>
        private const int SizeOfUInt32 = 32;

        /// <summary>
        /// Size of UInt16 in bits.
        /// </summary>
        private const int SizeOfUInt16 = 16;

        private readonly byte[] _data;
        private uint _bytePosition;
        private int _bitPosition;

        public BitReader(byte[] data, int start)
        {
            _data = data;
            _bytePosition = (uint) start;
            _bitPosition = 0;
        }

        /// <summary>
        /// Read bits into an unsigned int. Do not attempt to read more than size of <see cref="uint"/> (32) bits at one time.
        /// </summary>
        /// <param name="result">Result</param>
        /// <param name="bitsToRead">Number of bits to read.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when trying to read more than size of uint (32) bits at one time.</exception>
        /// <returns>Flag indicating whether read was successful.</returns>
        public bool Read(out uint result, int bitsToRead)
        {
            if (bitsToRead > Alrinor.Common.SmartRover.BitReader.SizeOfUInt32)
            {
                throw new ArgumentOutOfRangeException(
                    "bitsToRead",
                    bitsToRead,
                    $"Cannot read more than {Alrinor.Common.SmartRover.BitReader.SizeOfUInt32}bits into a uint");
            }

            result = 0;
            uint output = 0;

            for (int i = bitsToRead - 1; i >= 0; i--)
            {
                int bit = this.ReadBit();

                if (bit == -1)
                {
                    return false;
                }

                output |= (uint)bit << i;
            }

            result = output;
            return true;
        }

        /// <summary>
        /// Read a flag indicating value.
        /// </summary>
        /// <param name="result">Result</param>
        /// <param name="bitsToRead">Number of bits to read.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when trying to read more than size of uint (32) bits at one time.</exception>
        /// <returns>Flag indicating whether read was successful.</returns>
        public bool Read(out bool result, int bitsToRead)
        {
            uint intResult;
            if (this.Read(out intResult, bitsToRead))
            {
                result = intResult != 0;
                return true;
            }

            result = false;
            return false;
        }

        /// <summary>
        /// Read bits into an unsigned short. Do not attempt to read more than size of <see cref="ushort"/> (16) bits at one time.
        /// </summary>
        /// <param name="result">Result</param>
        /// <param name="bitsToRead">Number of bits to read.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when trying to read more than size of ushort (16) bits at one time.</exception>
        /// <returns>Flag indicating whether read was successful.</returns>
        public bool Read(out ushort result, int bitsToRead)
        {
            if (bitsToRead > Alrinor.Common.SmartRover.BitReader.SizeOfUInt16)
            {
                throw new ArgumentOutOfRangeException(
                    "bitsToRead",
                    bitsToRead,
                    $"Cannot read more than {Alrinor.Common.SmartRover.BitReader.SizeOfUInt16}bits into a ushort");
            }

            uint intResult;
            if (this.Read(out intResult, bitsToRead))
            {
                result = (ushort)intResult;
                return true;
            }

            result = 0;
            return false;
        }

        /// <summary>
        /// Read bits into an unsigned byte. Do not attempt to read more than size of <see cref="byte"/> (8) bits at one time.
        /// </summary>
        /// <param name="result">Result</param>
        /// <param name="bitsToRead">Number of bits to read.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when trying to read more than size of byte (8) bits at one time.</exception>
        /// <returns>Flag indicating whether read was successful.</returns>
        public bool Read(out byte result, int bitsToRead)
        {
            if (bitsToRead > BitsPerByte)
            {
                throw new ArgumentOutOfRangeException(
                    "bitsToRead",
                    bitsToRead,
                    $"Cannot read more than {Alrinor.Common.SmartRover.BitReader.BitsPerByte}bits into a byte");
            }

            uint intResult;
            if (this.Read(out intResult, bitsToRead))
            {
                result = (byte)intResult;
                return true;
            }

            result = 0;
            return false;
        }

        /// <summary>
        /// Read a single bit.
        /// </summary>
        /// <returns>Bit value, -1 if no data available.</returns>
        private int ReadBit()
        {
            if (_bitPosition >= Alrinor.Common.SmartRover.BitReader.BitsPerByte)
            {
                _bytePosition++;
                if (_bytePosition >= _data.Length)
                {
                    return -1;
                }

                _bitPosition = 0;
            }

            int result = (_data[_bytePosition] >> (Alrinor.Common.SmartRover.BitReader.BitsPerByte - _bitPosition - 1)) & 1;
            _bitPosition++;

            return result;
        }
    }
}
