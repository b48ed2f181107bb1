/*
 * Two-page wizard for a new profile: the profile details page comes first, then profile type
 * selection.
 */
namespace ALRINOR.Renvirio.SurveyEngines
{
	internal class NewProfileWizard : Wizard
	{
		public NewProfileWizard()
		{
			this.Title = Strings.ProfileDetails;
			this.Pages = new System.Collections.Generic.List<Framework.IWizardPage>();
			this.Pages.Add(new NewProfileViewModel());
			this.Pages.Add(new SelectProfileTypeViewModel());
		}
	}
}
