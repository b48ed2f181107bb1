using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
  /// <summary>
  /// The dialog in which the user types a licence key (for the app's licence file controller unless given
  /// another); Ok hands a key the controller validates to it, and tells of one it refuses.
  /// </summary>
  public class LicenseKeyEditViewModel : DialogViewModelBase
  {
    private ILicenseFileController m_licenseFileController;
    private string m_strLicenseKey;

    public LicenseKeyEditViewModel()
    {
      LicenseFileController = DependencyService.Get<ILicenseFileController>();
    }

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
      string key = (m_strLicenseKey ?? "").Trim();
      if (m_licenseFileController != null && !m_licenseFileController.Validate(key))
        ShowPopup<ConfirmationDialogViewModel>(new ConfirmationDialogViewModel { Title = Title, Message = AppCore.Strings.LicenseKeyValidationMessage });
      else if (m_licenseFileController != null)
        m_licenseFileController.AddLicense(key);
      Close("DialogAutoClose_NoCommand");
    }
  }
}
