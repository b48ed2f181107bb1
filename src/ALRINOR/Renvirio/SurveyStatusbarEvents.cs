/*
 * Handler shape for the survey status bar closing; it takes no arguments.
 */
namespace ALRINOR.Renvirio
{
	public abstract class SurveyStatusbarEvents
	{
		public delegate void OnStatusbarClosedEventHandler();
	}
}
