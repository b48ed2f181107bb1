using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    /// <summary>
    /// Logging state of one NMEA sentence type: whether it is logged and at which rate
    /// (seconds between two sentences; NaN switches the type off). Two infos are equal when
    /// their sentence types are equal.
    /// </summary>
    class NMEALoggingInfo : INMEALoggingInfo
    {
        NMEAMessageType m_eMessageType;
        double m_dLoggingRate;
        bool m_bLogging;

        public NMEALoggingInfo(NMEAMessageType eMessageType) : this(eMessageType, 1.0)
        {
        }

        public NMEALoggingInfo(NMEAMessageType eMessageType, double dLoggingRate)
        {
            m_eMessageType = eMessageType;
            m_dLoggingRate = dLoggingRate;
        }

        public NMEAMessageType MessageType
        {
            get { return m_eMessageType; }
        }

        public double LoggingRate
        {
            get { return m_dLoggingRate; }
            set { m_dLoggingRate = value; }
        }

        public bool Logging
        {
            get { return m_bLogging; }
            set { m_bLogging = value; }
        }

        public bool IsLogging()
        {
            return m_bLogging;
        }

        public override bool Equals(object obj)
        {
            NMEALoggingInfo info = obj as NMEALoggingInfo;
            return info != null && info.m_eMessageType == m_eMessageType;
        }

        public override int GetHashCode()
        {
            return m_eMessageType.GetHashCode();
        }
    }
}
