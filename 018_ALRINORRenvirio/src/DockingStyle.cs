namespace ALRINOR.Renvirio
{
  /// <summary>
  /// Where a survey status bar docks (ISurveyStatusbar.DockingStyle); no caller names a value.
  /// </summary>
  public enum DockingStyle
  {
  }
}
