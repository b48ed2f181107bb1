/*
 * Carries a chosen spatial reference through the MvvmCross messenger, tagged with the object that
 * published it.
 */
using MvvmCross.Plugins.Messenger;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class SpatialReferenceSelectedMessage : MvxMessage
    {
        public ISpatialReference SpatialReference
        {
            get;
            set;
        }

        public SpatialReferenceSelectedMessage(object sender) : base(sender)
        {
        }
    }
}
