/*
 * Parses and builds the RMC sentence that carries position, speed, course, date and magnetic
 * variation. IsValid checks the identifier and checksum, then reads latitude and longitude with
 * their hemisphere letters, speed, course, signed magnetic variation, time with date, and the
 * solution type. Setters clear the cached text, so Message rebuilds it through CreateMessage.
 * InvalidatePosition also resets the solution type, so the rebuilt sentence reports no fix.
 */
using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    /// <summary>
    ///  Summary description for RMCMessage.
    /// </summary>
    class RMCMessage : NMEAMessage, IRMCMessage
    {
        double m_dLongitude = double.NaN;
        double m_dLatitude = double.NaN;
        System.DateTime m_dtPositionTime;
        double m_dCourseOverGround = double.NaN; 
        double m_dSpeedOverGround = double.NaN;
        double m_dMagneticVariation = double.NaN;
        /// <summary>
        /// Holds the enum's zero value until IsValid or the setter assigns it.
        /// </summary>
        NMEAPosSolutionType m_ePositionSolution;

        public RMCMessage(string strMsg)
        {
            Message = strMsg;
        }

        public RMCMessage()
        {
        }
 
        public override NMEAMessageType MessageType 
        {
            get
            {
                return NMEAMessageType.RMC;
            }
        }

        public override bool IsValid(string strMsg)
        {
            bool bValid = true;

            try
            {
                string[] arrSubstr = strMsg.Split(new Char[] {',', '*' });

                if (!CheckMessageIdentifier(arrSubstr[0], MessageIdentifier)
                    || !CheckChecksum(strMsg, arrSubstr[arrSubstr.Length -1]))
                {
                    return false;
                }
                //implementation

                m_dLatitude = ExtractGeographicPosition(arrSubstr[3], arrSubstr[4]);
                m_dLongitude = ExtractGeographicPosition(arrSubstr[5], arrSubstr[6]);
                m_dSpeedOverGround = arrSubstr[7] == "" ? double.NaN : double.Parse(arrSubstr[7], m_nfi);
                m_dCourseOverGround = arrSubstr[8] == "" ? double.NaN : double.Parse(arrSubstr[8], m_nfi);
                m_dMagneticVariation = arrSubstr[10] == "" ? double.NaN : double.Parse(arrSubstr[10], m_nfi);
                if (!double.IsNaN(m_dMagneticVariation))
                {
                    // W or any letter other than E makes the value negative: 3.1 with W becomes
                    // -3.1.
                    m_dMagneticVariation *= arrSubstr[11] == "E" ? 1 : -1;
                }
                // Times longer than nine characters are cut to nine so that ParseExact, which
                // accepts at most two fraction digits here, still succeeds; for example,
                // 123519.123 becomes 123519.12.
                if (arrSubstr[1].Length > 9)
                    arrSubstr[1] = arrSubstr[1].Remove(9, arrSubstr[1].Length - 9);
                m_dtPositionTime = arrSubstr[1] == "" ? System.DateTime.UtcNow : System.DateTime.ParseExact(arrSubstr[1], new string[] { "HHmmss.ff", "HHmmss", "HHmmss.f" }, null, System.Globalization.DateTimeStyles.None);
                // When a date is present, it replaces the current-date part that ParseExact gave
                // the time-only value, keeping the time of day.
                if (arrSubstr[9] != "")
                    m_dtPositionTime = System.DateTime.ParseExact(arrSubstr[9], "ddMMyy", null).Add(m_dtPositionTime.TimeOfDay);
                // With the mode field present, the split yields 14 elements, so index 12 is the
                // mode. With 13 elements, the status at index 2 is used instead, where A maps to
                // Autonomous and V falls to Invalid.
                switch (arrSubstr.Length > 13 ? arrSubstr[12] : arrSubstr[2])
                {
                    case "D":
                        m_ePositionSolution = NMEAPosSolutionType.Differential;
                        break;
                    case "A":
                        m_ePositionSolution = NMEAPosSolutionType.Autonomous;
                        break;
                    case "E":
                        m_ePositionSolution = NMEAPosSolutionType.Estimated_DR;
                        break;
                    case "S":
                        m_ePositionSolution = NMEAPosSolutionType.SimulatorMode;
                        break;
                    case "M":
                        m_ePositionSolution = NMEAPosSolutionType.ManualInput;
                        break;
                    default:
                        m_ePositionSolution = NMEAPosSolutionType.Invalid;
                        break;
                }
                //End implementation
            }
            catch (Exception)
            {
                // Missing fields or bad numbers make IsValid false, but values assigned earlier in
                // the try block stay changed.
                bValid = false;
            }

            return bValid;
        }

        public double Longitude
        {
            get { return m_dLongitude; }
            // Each setter clears the cached sentence, so the next Message read rebuilds it.
            set { m_dLongitude = value; m_strNMEAMessage = null; }
        }
        public double Latitude
        {
            get { return m_dLatitude; }
            set { m_dLatitude = value; m_strNMEAMessage = null; }
        }
        public System.DateTime PositionTime
        {
            get { return m_dtPositionTime; }
            set { m_dtPositionTime = value; m_strNMEAMessage = null; }
        }
        public double CourseOverGround
        {
            get { return m_dCourseOverGround; }
            set { m_dCourseOverGround = value; m_strNMEAMessage = null; }
        }
        public double SpeedOverGround
        {
            get { return m_dSpeedOverGround; }
            set { m_dSpeedOverGround = value; m_strNMEAMessage = null; }
        }
        public double MagneticVariation
        {
            get { return m_dMagneticVariation; }
            set { m_dMagneticVariation = value; m_strNMEAMessage = null; }
        }
        public NMEAPosSolutionType  PositionSolution
        {
            get { return m_ePositionSolution; }
            set { m_ePositionSolution = value; m_strNMEAMessage = null; }
        }
        public override string Message
        {
            get
            {
                if (m_strNMEAMessage == null)
                {
                    m_strNMEAMessage = CreateMessage();
                }
                return m_strNMEAMessage;
            }
            set
            {
                base.Message = value;
            }
        }

        /// <summary>
        /// After this call, CreateMessage writes mode N and status V.
        /// </summary>
        public override void InvalidatePosition()
        {
            base.InvalidatePosition();
            m_ePositionSolution = NMEAPosSolutionType.Invalid;
        }
        public static string MessageIdentifier
        {
            get { return "RMC"; }
        }

        #region Message creation
        string CreateMessage()
        {
            char cModeInd;
            string strLatDir = "";
            string strLonDir = "";

            if (!double.IsNaN(m_dLatitude))
            {
                // Hemisphere letters stay empty for NaN coordinates; zero counts as N and E.
                strLatDir = m_dLatitude >= 0 ? "N" : "S";
            }
            if (!double.IsNaN(m_dLongitude))
            {
                strLonDir = m_dLongitude >= 0 ? "E" : "W";
            }

            // RTK and PPP solution types all collapse to D, so a sentence built from RTKFixed
            // parses back as Differential.
            switch (m_ePositionSolution)
            {
                case NMEAPosSolutionType.Differential:
                case NMEAPosSolutionType.RTKFloat:
                case NMEAPosSolutionType.RTKFixed:
                case NMEAPosSolutionType.PPPFloat:
                case NMEAPosSolutionType.PPPConverged:
                    cModeInd = 'D';
                    break;
                case NMEAPosSolutionType.Autonomous:
                    cModeInd = 'A';
                    break;
                case NMEAPosSolutionType.Estimated_DR:
                    cModeInd = 'E';
                    break;
                case NMEAPosSolutionType.SimulatorMode:
                    cModeInd = 'S';
                    break;
                case NMEAPosSolutionType.ManualInput:
                    cModeInd = 'M';
                    break;
                default:
                    cModeInd = 'N';
                    break;
            }

            // Status is A only for modes A and D, and V otherwise. Magnetic variation is written
            // as its absolute value with W for negatives, so -3.1 gives 3.1,W; when it is NaN, the
            // value is empty but the letter is still E.
            string strMsg = string.Format(m_nfi, "${0}RMC,{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12}",
                    m_strTalkerID,
                    m_dtPositionTime.ToString("HHmmss.ff"),
                    cModeInd == 'A' || cModeInd == 'D' ? 'A' : 'V',
                    NMEAMessage.CompileGeographicPosition(m_dLatitude, "{0:000.0000000}"),
                    strLatDir,
                    NMEAMessage.CompileGeographicPosition(m_dLongitude, "{0:00000.0000000}"),
                    strLonDir,
                    double.IsNaN(m_dSpeedOverGround) ? "" : string.Format(m_nfi, "{0:0.000}", m_dSpeedOverGround),
                    double.IsNaN(m_dCourseOverGround) ? "" : string.Format(m_nfi, "{0:0.0}", m_dCourseOverGround),
                    m_dtPositionTime.ToString("ddMMyy"),
                    double.IsNaN(m_dMagneticVariation) ? "" : string.Format(m_nfi, "{0:0.0}", Math.Abs(m_dMagneticVariation)),
                    double.IsNaN(m_dMagneticVariation) || m_dMagneticVariation >= 0 ? "E" : "W",
                    cModeInd);

            NMEAMessage.AddChecksum(ref strMsg);

            return strMsg;
        }        
        #endregion
    }
}
