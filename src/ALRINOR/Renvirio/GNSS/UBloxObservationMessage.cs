using System;
using System.Collections.Generic;
using System.Linq;

#if NETFX_CORE|| __ANDROID__ || __IOS__
using ALRINOR.Renvirio.AppCore;
#else
#endif

namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// A class for the reception, manipulation and storage of observation
    /// messages from the U-Blox GNSS receiver.
    /// </summary>
    internal class UBloxObservationMessage : UBloxMessage
    {
        public GNSSTime m_ObsTime;
        public byte m_byReceiverTrackingState = 0;//Information of overall receiver tracking state

        public List<SatelliteRangeInfo> m_lstSatInfo = null;

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Default construction a blank observation message object.
        /// </summary>
        public UBloxObservationMessage()
        {

        }

        /// <summary>
        /// Construction an observation message object from a blob of
        /// binary data read from the GNSS receiver.
        /// </summary>
        /// <param name="arrMsg">A blob of data that contains GNSS
        /// observation information. This blob should not include message header
        /// of trailing bytes and CRC/checksum as these will be decoded separately.</param>
        public UBloxObservationMessage(byte[] arrMsg)
            : base(arrMsg)
        {

        }

        public struct SatelliteRangeInfo
        {
            public byte byGnssId;
            public byte byPrnId;
            public byte bySigId;
            public short nGlonassFreqChannelNo;

            public double dPseudorange;
            public float fStdDevPseudorange;//Normally not needed. Just for Debug
            public double dCycles;
            public float fStdDevCycles;//Normally not needed. Just for Debug
            public float fDopplerFrequency;
            public float fCarrierToNoiseRatio; //in db Hz
            public float fLocktime;//in ms
            public byte byChannelTrackingState;//Information of Observation from one Satellite
        }

        /// <summary>
        /// Return the specific type of this message, in this case
        /// observation messages.
        /// </summary>
        public override UBloxMessageType Type
        {
            get { return UBloxMessageType.Observations; }
        }

        /// <summary>
        /// Read a blob of binary data from a U-Blox GNSS receiver,
        /// interpreting it as an observation message. This method does not
        /// wait for the message to be completed before returning. It assumes
        /// that the GNSS receiver has either signaled that it is ready to send
        /// data or is currently sending data.
        /// </summary>
        public override void Read()
        {
            base.Read();

            double glotTOW = m_BinaryReader.ReadDouble();// Unit sec
            UInt16 glotWeek = m_BinaryReader.ReadUInt16();
            m_ObsTime = new GNSSTime(glotWeek, (UInt32)(glotTOW * 1000));

            
            sbyte nLeapSeconds = m_BinaryReader.ReadSByte();


            byte byNumMeas = m_BinaryReader.ReadByte();

            m_byReceiverTrackingState = m_BinaryReader.ReadByte();

            byte byLeapSecondsValid = m_BinaryReader.ReadByte();

            byte bySystemTimeSource = m_BinaryReader.ReadByte();

            m_BinaryReader.ReadByte();//References Loop number; Just need when Ref and Rover in same system

            m_lstSatInfo = new List<SatelliteRangeInfo>();
            for (int i = 0; i < byNumMeas; i++)
            {
                SatelliteRangeInfo structSatInfo = new SatelliteRangeInfo();

                structSatInfo.dPseudorange = m_BinaryReader.ReadDouble();// Unit meter
                structSatInfo.dCycles = m_BinaryReader.ReadDouble();
                structSatInfo.fDopplerFrequency = m_BinaryReader.ReadSingle();



                structSatInfo.byGnssId = m_BinaryReader.ReadByte();// 0=GPS, 1=SBAS, 2=Galileo, 3=BeiDou, 4=IMES, 5=QZSS, 6=GLONASS
                structSatInfo.byPrnId =  m_BinaryReader.ReadByte();

                structSatInfo.bySigId = m_BinaryReader.ReadByte(); // Signal identifier
                structSatInfo.nGlonassFreqChannelNo = m_BinaryReader.ReadByte();// 8-21 stands for GLONASS frequency channel number + 7
                structSatInfo.fLocktime = m_BinaryReader.ReadUInt16();
                structSatInfo.fCarrierToNoiseRatio = m_BinaryReader.ReadByte();

                structSatInfo.fStdDevPseudorange = m_BinaryReader.ReadByte();
                structSatInfo.fStdDevCycles = m_BinaryReader.ReadByte();
                m_BinaryReader.ReadByte();//Measurement event flags

                structSatInfo.byChannelTrackingState = m_BinaryReader.ReadByte();
                m_lstSatInfo.Add(structSatInfo);

                m_BinaryReader.ReadByte();//Measurement quality indicator
            }

            if (!CheckCRCValue(m_BinaryReader.ReadUInt16()))
            {
                throw new Exception("Corrupt data! CRC check failed");
            }
        }

    }
}
