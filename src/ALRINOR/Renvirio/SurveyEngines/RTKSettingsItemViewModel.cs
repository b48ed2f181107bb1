/*
 * Settings row for realtime corrections whose subtitle shows the current correction profile. After
 * a "..." placeholder, the subtitle is filled on a background task and again whenever the profile
 * manager reports a change. For a PPP profile, when the device supports PPP and has a valid
 * subscription, the subtitle shows the PPP type; otherwise it shows the profile name. Selecting
 * the row shows the profiles view.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.GNSS.Realtime;
using log4net;
using Xamarin.Forms;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;

namespace ALRINOR.Renvirio.SurveyEngines
{
	public class RTKSettingsItemViewModel : SettingsItemViewModel
	{
		#region Variables
		private static readonly ILog log = LogManager.GetLogger(typeof(RTKSettingsItemViewModel));
		private IRealtimeProfileManager m_rtProfileManager;
		private IRenvirioApplication m_zcApp = DependencyService.Get<IRenvirioApplication>();
		#endregion

		#region Initialization Methods
		public RTKSettingsItemViewModel()
		{
            // Both lambdas capture this variable, so the change handler sees null until the
            // background task has assigned it.
            IPrecisePointPositioning Ppp = null;
			Title = Strings.RealtimeCorrections;
			Subtitle = "...";
			try
			{
				// If the survey engine is not an IGNSSSurveyEngine2, this throws, the error is
				// logged and the subtitle stays "...".
				m_rtProfileManager = (m_zcApp.SurveyEngine as IGNSSSurveyEngine2).ProfileManager;
				var taskFactory = new TaskFactory();
				taskFactory.StartNew(() =>
				{
                    Ppp = m_zcApp.SurveyEngine.Device as IPrecisePointPositioning;
					Subtitle = m_rtProfileManager.CurrentProfile.Type == RealtimeProfileType.PPP && Ppp != null && Ppp.IsSubscriptionValid() ? GNSS.BaseUtilities.ConvertPPPTypeToString(Ppp.Type) : m_rtProfileManager.CurrentProfile.Name;
				});

				m_rtProfileManager.OnCurrentProfileChanged += (profile) =>
				{
					try
					{
                        Subtitle = profile.Type == RealtimeProfileType.PPP && Ppp != null && Ppp.IsSubscriptionValid() ? GNSS.BaseUtilities.ConvertPPPTypeToString(Ppp.Type) : profile.Name;
					}
					catch (Exception ex)
					{
						log.Error(ex);
					}
				};
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}
		#endregion

		#region Public Properties
		public static Type ParentActivity { set; get; }
		#endregion

		#region Protected Methods
		protected override void Selected()
		{
			PerformActionAnimated(() =>
			{
				ShowView<RTKProfilesViewModel>(null);
			},
			() => { return IsSelected; },
			(val) => { IsSelected = val; }, false);
		}
		#endregion
	}
}
