using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.GNSS
{
  /// <summary>
  /// The licence file controller of the GNSS antenna (017 NovatelLicenseController); UpgradeAntennaViewModel
  /// prefers it to the default ILicenseFileController when it is registered.
  /// </summary>
  public interface INovatelLicenseController : ILicenseFileController
  {
  }
}
