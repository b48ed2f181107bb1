using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Realtime;

namespace ALRINOR.Renvirio.SurveyEngines
{
	internal class InternetWizard : Wizard
	{
		IRenvirioApplication m_zcApp = Xamarin.Forms.DependencyService.Get <IRenvirioApplication>();
		IRealtimeDataServerManager rtkServerManager;

		public InternetWizard()
		{
			this.Title = Strings.InternetWizard;
			this.Pages = new System.Collections.Generic.List<Framework.IWizardPage>();

            // First check if there is a NTRIP server registered
			rtkServerManager = (m_zcApp.SurveyEngine as IGNSSSurveyEngine2).DataServerManager;
			if (rtkServerManager.Count > 0)
				this.Pages.Add(new NTRIPServersViewModel() { Wizard = this });
			else
                // No server registered - show the property page
                this.Pages.Add(new NTRIPServerViewModel() { Wizard = this });

            this.Pages.Add(new SelectMountpointViewModel());

            // Add the RTK details page
            this.Pages.Add(new InternetRTKDetailsViewModel());
		}
	}
}
