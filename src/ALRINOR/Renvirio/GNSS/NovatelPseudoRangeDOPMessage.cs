/*
 * Parses a binary pseudorange DOP message body into DOP values, a cutoff angle and a list of
 * tracked PRNs, then checks the trailing CRC. Read takes four-byte fields through m_BinaryReader
 * in a fixed order: GDOP, PDOP, HDOP, a skipped field, TDOP, cutoff angle, PRN count, then the
 * PRNs. VDOP is not read but derived from PDOP and HDOP. TrackedGPSSatellites counts the stored
 * PRNs, so it reflects data only after Read has run.
 */
using System;

namespace ALRINOR.Renvirio.GNSS
{
    internal class NovatelPseudoRangeDOPMessage : NovatelMessage
    {
        public float fCutOffAngle;
        /// <summary>
        /// Stays null when the message reports a count of zero or less.
        /// </summary>
        public UInt32[] arrTrackedPRN;

        public class DOP
        {
            public float fGDOP;
            public float fPDOP;
            public float fHDOP;
            public float fVDOP;
            public float fTDOP;
        }

        /// <summary>
        /// Created once per message; Read overwrites its fields in place.
        /// </summary>
        public NovatelPseudoRangeDOPMessage.DOP dop = new NovatelPseudoRangeDOPMessage.DOP();

        private NovatelPseudoRangeDOPMessage()
        {
        }

        /// <summary>
        /// Create an instance of NovatelPseudoRangeDOPMessage class from the message specified. 
        /// </summary>
        /// <param name="Msg">Binary form of the message.</param>
        public NovatelPseudoRangeDOPMessage(Byte[] Msg)
            : base(Msg)
        {
        }

        /// <summary>
        /// Returns the NovatelMessageType of the current message.
        /// Valid values are Binary and ASCII.
        /// </summary>
        public override NovatelMessageType Type
        {
            get { return NovatelMessageType.PseudoRangeDOP; }
        }

        public unsafe override void Read()
        {
            base.Read();

            // Pins the static buffer so each field, read into its first bytes, can be
            // reinterpreted through the pointer in the machine's byte order.
            fixed (Byte* pbyte = &NovatelMessage.m_byBuffer[0])
            {
                //GDOP
                if (sizeof(Single) != m_BinaryReader.Read(NovatelMessage.m_byBuffer, 0, sizeof(Single)))
                    throw new System.IO.EndOfStreamException();
                dop.fGDOP = *(Single*)pbyte;

                //PDOP
                if (sizeof(Single) != m_BinaryReader.Read(NovatelMessage.m_byBuffer, 0, sizeof(Single)))
                    throw new System.IO.EndOfStreamException();
                dop.fPDOP = *(Single*)pbyte;

                //HDOP
                if (sizeof(Single) != m_BinaryReader.Read(NovatelMessage.m_byBuffer, 0, sizeof(Single)))
                    throw new System.IO.EndOfStreamException();
                dop.fHDOP = *(Single*)pbyte;

                //SV
                if (sizeof(Single) != m_BinaryReader.Read(NovatelMessage.m_byBuffer, 0, sizeof(Single)))
                    throw new System.IO.EndOfStreamException();

                //TDOP
                if (sizeof(Single) != m_BinaryReader.Read(NovatelMessage.m_byBuffer, 0, sizeof(Single)))
                    throw new System.IO.EndOfStreamException();
                // The four bytes read just before this are discarded, so TDOP comes from the fifth
                // field.
                dop.fTDOP = *(Single*)pbyte;

                // VDOP = sqrt(PDOP² − HDOP²), e.g. PDOP 2.5 and HDOP 1.5 give sqrt(6.25 − 2.25) =
                // 2; when HDOP is zero, fVDOP keeps whatever value it already held.
                if (0 != dop.fHDOP)
                    dop.fVDOP = (Single)Math.Sqrt(dop.fPDOP * dop.fPDOP - dop.fHDOP * dop.fHDOP);

                //cutoff angle
                if (sizeof(Single) != m_BinaryReader.Read(NovatelMessage.m_byBuffer, 0, sizeof(Single)))
                    throw new System.IO.EndOfStreamException();
                fCutOffAngle = *(Single*)pbyte;

                //tracked SV Count
                int nTrackedPRNCount = 0;
                if (sizeof(Int32) != m_BinaryReader.Read(NovatelMessage.m_byBuffer, 0, sizeof(Int32)))
                    throw new System.IO.EndOfStreamException();

                nTrackedPRNCount = *(Int32*)pbyte;
                // A zero or negative count leaves no array, and the loop below then runs no times.
                arrTrackedPRN = (nTrackedPRNCount > 0) ? new uint[nTrackedPRNCount] : null;

                for (long nIndex = 0; nIndex < nTrackedPRNCount; nIndex++)
                {
                    if (sizeof(UInt32) != m_BinaryReader.Read(NovatelMessage.m_byBuffer, 0, sizeof(UInt32)))
                        throw new System.IO.EndOfStreamException();

                    arrTrackedPRN[nIndex] = *(UInt32*)pbyte;
                }
            }

            // The CRC follows the last PRN, and a mismatch throws after all fields are already
            // assigned.
            if (!CheckCRCValue(m_BinaryReader.ReadUInt32()))
                throw new Exception("Corrupt data! CRC check failed");
        }

        /// <summary>
        /// Returns the number of GPS satellites being tracked.
        /// </summary>
        public int TrackedGPSSatellites
        {
            get
            {
                int nTracked = 0;
                if (null != arrTrackedPRN)
                {
                    for (int i = 0; i < arrTrackedPRN.Length; i++)
                    {
                        // Only PRNs 1 to 32 inclusive are counted, e.g. {5, 40, 32} gives 2.
                        if (arrTrackedPRN[i] >= 1 && arrTrackedPRN[i] <= 32)
                            nTracked++;
                    }
                }
                return nTracked;
            }
        }
    }
}
