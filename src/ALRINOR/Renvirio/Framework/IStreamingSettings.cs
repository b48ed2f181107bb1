/*
 * Streaming settings: time and distance intervals, and a flag for whether streaming is active.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface IStreamingSettings
    {
        double TimeInterval { get; set; }
        double DistanceInterval { get; set; }
        bool IsActive { get; set; }
    }
}
