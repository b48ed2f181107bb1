/*
 * Builds the licence information screen from the XAML layout tied to this type, then gives every
 * page instance its own new LicenseInformationViewModel to bind against.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.Framework
{
  [XamlFilePath("XForms\\Pages\\LicenseInformationPage.xaml")]
  public class LicenseInformationPage : ContentPage
  {
    #region Constructor

    public LicenseInformationPage()
    {
      InitializeComponent();

      // Set the LicenseInformationViewModel as the BindingContext for UI hooks
      BindingContext = new LicenseInformationViewModel();
    }

    #endregion Constructor

    #region Methods

    private void InitializeComponent()
    {
      Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(LicenseInformationPage));
    }

    #endregion Methods
  }
}
