/*
 * Classifies how a position was obtained: navigated, real-time or post-processed code and phase
 * solutions, or computed.
 */
using ALRINOR.Renvirio.Geometry;

namespace ALRINOR.Renvirio.Survey
{
    public enum PositionType
    {
        Unknown,
        Navigated,
        RealTimeCode,
        RealTimePhaseFixed,
        RealTimePhaseFloat,
        PostProcessedCode,
        PostProcessedPhaseFixed,
        PostProcessedPhaseFloat,
        Computed
    }
}
