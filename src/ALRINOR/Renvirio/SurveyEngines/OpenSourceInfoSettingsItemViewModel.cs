/*
 * Settings row labelled as open source that, when selected, opens a web view of a license text
 * file bundled as an Android asset.
 */
using MvvmCross.Core.ViewModels;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using log4net;

namespace ALRINOR.Renvirio.SurveyEngines
{
	public class OpenSourceInfoSettingsItemViewModel : SettingsItemViewModel
	{
		#region Variables
		private static readonly ILog log = LogManager.GetLogger(typeof(OpenSourceInfoSettingsItemViewModel));
		#endregion

		#region Initialization Methods
		public OpenSourceInfoSettingsItemViewModel()
		{
			Title = Strings.OpenSource;
		}
		#endregion

		#region Protected Methods
		protected override void Selected()
		{

            ShowViewModel<WebViewModel>(new { source = "file:///android_asset/RenvirioConnectLicenses.txt", title = Strings.OpenSourceInfo });
		}
		#endregion
	}
}
