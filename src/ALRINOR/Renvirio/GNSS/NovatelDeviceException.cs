/*
 * Builds the error raised when a setup command sent to the receiver fails, keeping the command
 * kind, the exact command text and the receiver's reply. The user-facing Message is chosen from
 * localized Strings entries by command kind. ToString combines that message with the command, the
 * reply and the stack trace for logging.
 */
using System;
using System.Reflection;
using log4net;
using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio.SurveyDevices;

namespace ALRINOR.Renvirio.GNSS
{
    public class NovatelDeviceException : AlrinorException
    {
        public enum Commands { ConfigurationCommand, SetAntennaType, SetAntennaModel, SetPhaseCenterModel, SetChannelConfig, ConfigureSatSystem, AddAuthCode };

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // Fields
        private string m_strCommand;
        private string m_strResponse;
        private Commands m_eCommandType;

        /// <summary>
        /// Leaves the command and reply null and the command kind at its default value,
        /// ConfigurationCommand, the first enum member.
        /// </summary>
        protected NovatelDeviceException()
        {
        }

        /// <summary>
        /// Implicitly calls the base parameterless constructor, so no inner exception is recorded
        /// and all text comes from the Message override.
        /// </summary>
        public NovatelDeviceException(NovatelDeviceException.Commands eCommandType, string strCommand, string strResponse)
        {
            m_strCommand = strCommand;
            m_strResponse = strResponse;
            m_eCommandType = eCommandType;
        }

        /// <summary>
        /// The empty base message is shown only for a command kind without text of its own, such
        /// as ConfigurationCommand; Message builds the text of the other kinds from the kind alone.
        /// </summary>
        public NovatelDeviceException(NovatelDeviceException.Commands eCommandType, string strCommand, string strResponse, Exception innerException) : base("", innerException)
        {
            m_strCommand = strCommand;
            m_strResponse = strResponse;
            m_eCommandType = eCommandType;
        }

        // Properties
        public NovatelDeviceException.Commands CommandType { get { return m_eCommandType; } }
        public string Command { get { return m_strCommand; } }
        public string Response { get { return m_strResponse; } }
        public override string Message
        {
            get
            {
                string strMessage = "";

                // Only kinds with a case get localized text; ConfigurationCommand, or any other
                // value, reaches the default branch and falls back to the base message.
                switch (m_eCommandType)
                {
                    case Commands.AddAuthCode:
                        strMessage = Strings.MsgCouldNotAddAuthCode;
                        break;
                    case Commands.SetAntennaType:
                        strMessage = Strings.MsgCouldNotSetAntennaType;
                        break;
                    case Commands.SetAntennaModel:
                        strMessage = Strings.MsgCouldNotSetAntennaModel;
                        break;
                    case Commands.SetPhaseCenterModel:
                        strMessage = Strings.MsgCouldNotSetPhaseCenterModel;
                        break;
                    case Commands.SetChannelConfig:
                        strMessage = Strings.MsgCouldNotSetChannelConfig;
                        break;
                    case Commands.ConfigureSatSystem:
                        strMessage = Strings.MsgCouldNotConfigureSatSystem;
                        break;
                    default:
                        strMessage = base.Message;
                        break;
                }

                return strMessage;
            }
        }

        public override string ToString()
        {
            // Produces one line with the type, the message, and the quoted command and reply, then
            // a new line holding the stack trace with its leading spaces removed.
            return String.Format("{0}: \"{1}\" Command: \"{2}\" Response: \"{3}\"\r\nException {4}", this.GetType().ToString(), Message, Command, Response, (StackTrace ?? "").TrimStart(' '));
        }
    }

}
