/*
 * Holds the connection details a user edits inside a dialog, plus an editable flag that starts as
 * true. As an ICloseQuery, it answers false to CanCloseOnOk.
 */
using ALRINOR.Renvirio.Framework;
using Xamarin.Forms;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Geometry;

using log4net;

namespace ALRINOR.Renvirio.SurveyEngines
{
   public class SmartPositionsServerViewModel : ICloseQuery
    {
        private bool m_editable = true;

        private SmartPositionServerModel m_serverInfo;

        public bool Editable
        {
            get { return m_editable; }
            set { m_editable = value; }
        }

        public SmartPositionServerModel ServerInfo
        {
            get { return m_serverInfo; }
            set { m_serverInfo = value; }
        }

        /// <summary>
        /// Returns false no matter what ServerInfo holds.
        /// </summary>
        public bool CanCloseOnOk()
        {
            return false;
        }
    }
}
