/*
 * Per-sentence NMEA output intervals, one settable double property for each of ten sentence types
 * from GGA to LLQ.
 */
#region

#endregion

namespace ALRINOR.Renvirio
{
  public interface INMEASettings
  {
    double GGAInterval { get; set; }
    double GLLInterval { get; set; }
    double GSAInterval { get; set; }
    double GSVInterval { get; set; }
    double RMCInterval { get; set; }
    double GGQInterval { get; set; }
    double GSTInterval { get; set; }
    double VTGInterval { get; set; }
    double LLKInterval { get; set; }
    double LLQInterval { get; set; }
  }
}
