using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS;

namespace ALRINOR.Renvirio
{
    public interface IInspectQualityGates
    {
        IQualityGatesInspector QualityGatesInspector { get; set; }
    }

    public interface IQualityGatesInspector
    {
        /// <summary>
        /// A generic iterface for checking existing limits in the Renvirio software
        /// </summary>
        bool CheckLimits(IGNSSPosition pos);
        /// <summary>
        /// A generic interface for checking accuracy limits in the Renvirio software
        /// </summary>
        bool CheckAccuracyLimits(IGNSSPosition pos);
        bool CheckQualityGates(object Pos);
        void Reset();
        void Init(ISystemSettings sysSettings);
    }

    interface IQualityGatesInspectorEvents
    {
        /// <summary>
        /// An event, which is fired when a state of a quality gates limit changes
        /// </summary>
        event QualityGatesInspectorEvents.OnLimitsExceededStateMessageEventHandler OnLimitsExceededStateChanged;
    }
}
