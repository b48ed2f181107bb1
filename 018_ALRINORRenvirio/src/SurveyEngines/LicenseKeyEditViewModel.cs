using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.SurveyEngines
{
  /// <summary>
  /// The dialog in which the user types a licence key; Ok hands the key to the licence file controller.
  /// </summary>
  public class LicenseKeyEditViewModel : DialogViewModelBase
  {
    private ILicenseFileController m_licenseFileController;
    private string m_strLicenseKey;

    public ILicenseFileController LicenseFileController
    {
      get { return m_licenseFileController; }
      set
      {
        m_licenseFileController = value;
        Title = value?.EnterLicenseKeyTitle;
      }
    }

    public string Description => m_licenseFileController?.EnterLicenseKeyDescription;

    public string LicenseKey
    {
      get { return m_strLicenseKey; }
      set { m_strLicenseKey = value; RaisePropertyChanged(() => LicenseKey); }
    }

    public override void OnOk()
    {
      if (m_licenseFileController != null && !string.IsNullOrWhiteSpace(m_strLicenseKey))
        m_licenseFileController.AddLicense(m_strLicenseKey.Trim());
      base.OnOk();
    }
  }
}
