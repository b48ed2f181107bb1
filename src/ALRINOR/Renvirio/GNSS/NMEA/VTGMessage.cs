/*
 * Parses and builds the VTG sentence that carries course and speed over ground. IsValid reads the
 * true course, derives magnetic deviation from the magnetic course, reads the speed from the field
 * tagged K, and maps the mode letter to a solution type. CreateMessage reverses this, adding the
 * deviation back and deriving the field tagged N from the stored speed. Setters clear the cached
 * text so Message rebuilds it.
 */
using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    /// <summary>
    /// Summary description for VTGMessage.
    /// </summary>
    class VTGMessage : NMEAMessage, IVTGMessage
    {
        /// <summary>
        /// Holds magnetic course minus true course, not the magnetic course itself.
        /// </summary>
        double m_dMagneticDeviation = double.NaN;
        double m_dSpeedOverGround = double.NaN;
        double m_dCourseOverGround = double.NaN;
        NMEAPosSolutionType m_ePositionSolution;

        public VTGMessage(string strMsg)
        {
            Message = strMsg;
        }

        public VTGMessage()
        {
        }

        public override NMEAMessageType MessageType
        {
            get
            {
                return NMEAMessageType.VTG;
            }
        }

        public override bool IsValid(string strMsg)
        {
            bool bValid = true;

            try
            {
                string[] arrSubstr = strMsg.Split(new Char[] { ',', '*' });

                if (!CheckMessageIdentifier(arrSubstr[0], MessageIdentifier)
                    || !CheckChecksum(strMsg, arrSubstr[arrSubstr.Length - 1]))
                {
                    return false;
                }
                //implementation


                m_dCourseOverGround = arrSubstr[1] == "" ? double.NaN : double.Parse(arrSubstr[1], m_nfi);
                // Example: a true course of 54.7 and a magnetic course of 34.4 store -20.3; an
                // empty true course makes this NaN even when the magnetic course is present.
                m_dMagneticDeviation = arrSubstr[3] == "" ? double.NaN : double.Parse(arrSubstr[3], m_nfi) - m_dCourseOverGround;
                // Index 7 is the field before K; the field before N at index 5 is never read.
                m_dSpeedOverGround = arrSubstr[7] == "" ? double.NaN : double.Parse(arrSubstr[7], m_nfi);
                // Without a mode field, index 9 holds the checksum text, which matches no case, so
                // the solution becomes Invalid; a shorter sentence throws, and IsValid returns
                // false.
                switch (arrSubstr[9])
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
                bValid = false;
            }

            return bValid;
        }
        public double MagneticDeviation
        {
            get { return m_dMagneticDeviation; }
            // Setting the deviation alone changes only the magnetic course field, and it has no
            // effect while CourseOverGround is NaN.
            set { m_dMagneticDeviation = value; m_strNMEAMessage = null; }
        }
        public double SpeedOverGround
        {
            get { return m_dSpeedOverGround; }
            set { m_dSpeedOverGround = value; m_strNMEAMessage = null; }
        }
        public double CourseOverGround
        {
            get { return m_dCourseOverGround; }
            set { m_dCourseOverGround = value; m_strNMEAMessage = null; }
        }
        public NMEAPosSolutionType PositionSolution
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
        public static string MessageIdentifier
        {
            get { return "VTG"; }
        }

        #region Message creation
        string CreateMessage()
        {
            char cModeInd;
            // Solution types with no letter of their own are written as D if they are RTK or PPP
            // types, and as N otherwise.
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

            // Magnetic course is true course plus deviation, with a NaN deviation counted as 0, so
            // -20.3 and 54.7 give 34.400. The field tagged N is the stored speed divided by
            // 1.8519995164 (10 gives 5.400), and the field tagged K is the speed unchanged.
            string strMsg = string.Format(m_nfi, "${0}VTG,{1},T,{2},M,{3},N,{4},K,{5}",
                    m_strTalkerID,
                    double.IsNaN(m_dCourseOverGround) ? "" : string.Format(m_nfi, "{0:0.000}", m_dCourseOverGround),
                    double.IsNaN(m_dCourseOverGround) ? "" : string.Format(m_nfi, "{0:0.000}", m_dCourseOverGround + (double.IsNaN(m_dMagneticDeviation) ? 0.0 : m_dMagneticDeviation)),
                    double.IsNaN(m_dSpeedOverGround) ? "" : string.Format(m_nfi, "{0:0.000}", m_dSpeedOverGround /1.8519995164),
                    double.IsNaN(m_dSpeedOverGround) ? "" : string.Format(m_nfi, "{0:0.000}", m_dSpeedOverGround),
                    cModeInd);

            NMEAMessage.AddChecksum(ref strMsg);

            return strMsg;
        }
        #endregion
    }
}
