using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// Licence file controller for receiver authorisation codes: adds the codes typed or read from
    /// key files to the connected receiver.
    /// </summary>
    public interface INovatelLicenseController : ILicenseFileController, ILicenseFileControllerEvents,
        IFileSelectionController, IFileSelectionControllerEvents
    {
    }
}
