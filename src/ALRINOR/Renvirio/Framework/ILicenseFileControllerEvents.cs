/*
 * Events for a license add run (started, progress and finished), with handler types taken from
 * LicenseFileControllerEvents.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface ILicenseFileControllerEvents
    {
        event LicenseFileControllerEvents.OnLicenseAddStartedEventHandler OnLicensesAddStarted;
        event LicenseFileControllerEvents.OnLicenseAddProgressEventHandler OnLicensesAddProgress;
        event LicenseFileControllerEvents.OnLicenseAddFinishedEventHandler OnLicensesAddFinished;

    }
}
