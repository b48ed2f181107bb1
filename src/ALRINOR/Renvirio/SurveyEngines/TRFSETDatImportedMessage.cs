/*
 * Carries no data beyond its sender; receiving it makes the coordinate system dialog refresh its
 * list.
 */
using MvvmCross.Plugins.Messenger;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class TRFSETDatImportedMessage : MvxMessage
    {
        #region Constructor

        public TRFSETDatImportedMessage(object sender)
            : base(sender)
        {
        }

        #endregion
    }
}
