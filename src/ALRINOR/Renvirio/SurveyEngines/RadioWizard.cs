/*
 * Two-page wizard for a radio correction source: find a Bluetooth device first, then enter the
 * radio RTK details.
 */
namespace ALRINOR.Renvirio.SurveyEngines
{
	internal class RadioWizard : Wizard
	{
		public RadioWizard()
		{
			this.Title = Strings.RadioWizard;
			this.Pages = new System.Collections.Generic.List<Framework.IWizardPage>();
			this.Pages.Add(new ALRINOR.Renvirio.GNSS.SearchBTDeviceViewModel());
			this.Pages.Add(new RadioRTKDetailsViewModel());
		}
	}
}
