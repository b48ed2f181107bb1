/*
 * Internal contract for a status bar control bound to a settable survey device.
 */
namespace ALRINOR.Renvirio
{
  internal interface ISurveyStatusbarControl
  {
    ISurveyDevice Device { get; set; }
  }
}
