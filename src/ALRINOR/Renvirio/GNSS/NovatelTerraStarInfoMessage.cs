using System;
using System.Text;
using ALRINOR.Renvirio.GNSS.Devices;

namespace ALRINOR.Renvirio.GNSS
{
    internal class NovatelTerraStarInfoMessage : NovatelMessage
    {
        /// <summary>
        /// Contains 0 if service is activated otherwise to indicate which service is activated.
        /// Never used in Renvirio Field App. Do not do any processing on this field.
        /// </summary>
        public UInt32 ulType;

        /// <summary>
        /// Service expiry date (UTC).
        /// </summary>
        public DateTime dtServiceEndDate;

        /// <summary>
        /// Product code.
        /// </summary>
        public String strProductActivationCode;
        
        /// <summary>
        /// Derived from ulPPPDataFlags.
        /// </summary>
        public PrecisePointPositioningType eServiceType;

        private NovatelTerraStarInfoMessage()
        {
        }

        /// <summary>
        /// Creates a NovatelTerraStarInfoMessage object from the message in the binary form specified.
        /// </summary>
        /// <param name="Msg">Binary form of the message.</param>
        public NovatelTerraStarInfoMessage(Byte[] Msg)
            : base(Msg)
        {
        }

        /// <summary>
        /// Returns the NovatelMessageType of the current message.
        /// </summary>
        public override NovatelMessageType Type
        {
            get { return NovatelMessageType.TerraStarInfo; }
        }

        public override void Read()
        {
            base.Read();

            Int32 nIndex = 0;

            //bString[16]
            if (16 != Read(NovatelMessage.m_byBuffer, 0, 16))
                throw new System.IO.EndOfStreamException();

            for (nIndex = 0; nIndex < 16 && 0 != NovatelMessage.m_byBuffer[nIndex]; nIndex++)
            {
            }

            Byte[] arrConv = Encoding.Convert(Encoding.ASCII, Encoding.Unicode, NovatelMessage.m_byBuffer, 0, nIndex);
            strProductActivationCode = new String(Encoding.Unicode.GetChars(arrConv));

            //ulType
            this.ulType = m_BinaryReader.ReadUInt32();

            //ulPPPDataFlags
            UInt32 ulPPPDataFlags = m_BinaryReader.ReadUInt32();
            if ((ulPPPDataFlags & 0x00000200) == 0x00000200 || ulPPPDataFlags == 0x00000F00)
            {
                // region X
                eServiceType = PrecisePointPositioningType.TerraStar_X;
            }
            else if ((ulPPPDataFlags & 0x00000400) == 0x00000400)
            {
                // region L
                eServiceType = PrecisePointPositioningType.TerraStar_L;
            }
            else
            {
                // region C
                eServiceType = PrecisePointPositioningType.TerraStar_C;
            }

            //ulDays
            UInt32 ulDays = m_BinaryReader.ReadUInt32();

            //ulYears
            UInt32 ulYears = m_BinaryReader.ReadUInt32();
            
            //dtServiceEndDate
            dtServiceEndDate = (ulYears > 0) ? (new DateTime((int)ulYears,01,01)).AddDays(ulDays) : default(DateTime);
            
            //ulDisplayTime
            m_BinaryReader.ReadUInt32();
            //ulRTKExpiryTime
            m_BinaryReader.ReadUInt32();
            //ulPPPBaseTime
            m_BinaryReader.ReadUInt32();
            //ulPPPXTime
            m_BinaryReader.ReadUInt32();
            //ulPPPLTime
            m_BinaryReader.ReadUInt32();

            if (!CheckCRCValue(m_BinaryReader.ReadUInt32()))
                throw new Exception("Corrupt data! CRC check failed");
        }
    }
}
