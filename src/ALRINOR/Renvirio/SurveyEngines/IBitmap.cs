namespace ALRINOR.Renvirio.SurveyEngines
{
  /// <summary>
  /// A symbol image of a list row (RTKProfileItem.Symbol); no caller reads anything from it.
  /// </summary>
  public interface IBitmap
  {
  }
}
