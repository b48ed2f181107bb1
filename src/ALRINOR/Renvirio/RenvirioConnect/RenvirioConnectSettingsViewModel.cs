/*
 * Configures the settings screen by building a bundle that maps category names to
 * semicolon-separated lists of assembly-qualified settings item view model types, which the base
 * class reads in InitFromBundle. The "Categories" key lists the three category names in order, and
 * each category name keys its own item list. The view model also exposes export and import
 * commands that hand off to a settings management service from the Xamarin.Forms
 * DependencyService. Any exception from those calls is logged and shown in an info dialog.
 */
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.SurveyEngines;
using Strings = ALRINOR.Renvirio.SurveyEngines.Strings;
using log4net;
using Plugin.FilePicker;
using SystemUtilities = ALRINOR.SystemUtilities;

namespace ALRINOR.Renvirio.RenvirioConnect
{
	/// <summary>
	/// RenvirioConnectSettingsViewModel
	/// </summary>
	public class RenvirioConnectSettingsViewModel : RenvirioSettingsViewModel
	{
		/// <summary>
		/// Resolved once per instance; when DependencyService has no implementation registered this
		/// is null, and the export and import commands then do nothing.
		/// </summary>
		private SystemUtilities.ISettingsManagementService m_settingsManagerService = DependencyService.Get<SystemUtilities.ISettingsManagementService> ();

		private static readonly ILog s_log = LogManager.GetLogger (typeof (RenvirioConnectSettingsViewModel));

		/// <summary>
		/// Logs the full exception with its stack but shows the user only its message, under the
		/// settings menu title.
		/// </summary>
		private void ReportError (Exception ex)
		{
			s_log.Error (ex.Message, ex);
			Framework.RenvirioApp.ShowInfo (Strings.MenuSettings, ex.Message);
		}

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="ALRINOR.Renvirio.RenvirioConnect.RenvirioConnectSettingsViewModel"/> class.
		/// </summary>
		public RenvirioConnectSettingsViewModel ()
		{
			#region Parameters

			ISystemInfo info = DependencyService.Get<ISystemInfo> ();

			// The System category always holds the unit settings item. The license item is
			// appended after a ';' only when ISystemInfo resolves and reports an ALRINOR device.
			string systemItems = typeof (UnitSettingsItemViewModel).AssemblyQualifiedName ?? "";  

			if ((null != info) && info.IsAlrinorDevice ())
				systemItems = systemItems + ";" + typeof (ZCLicenseItemViewModel).AssemblyQualifiedName; 

			Dictionary<string, string> param = new Dictionary<string, string> ();
			// Each name listed under "Categories" must also be added as a key below, or the base
			// class finds no item list for it.
			param.Add ("Categories", Strings.SettingCatSensor + ";" + Strings.SettingCatPosition + ";" + Strings.SettingCatSystem);
			param.Add (Strings.SettingCatSensor, typeof (AntennaSettingsItemViewModel).AssemblyQualifiedName + ";" +
				typeof (NMEASettingsItemViewModel).AssemblyQualifiedName + ";" + typeof (RTKSettingsItemViewModel).AssemblyQualifiedName);
			param.Add (Strings.SettingCatPosition, typeof (LimitsSettingsItemViewModel).AssemblyQualifiedName ?? "");
			param.Add (Strings.SettingCatSystem, systemItems);

			MvxBundle bundle = new MvxBundle (param);

			#endregion

			base.Title = Strings.MenuSettings;                      
			base.InitFromBundle (bundle);
		}

		#region properties

		public Command ExportSettingsCommand
		{            
			get 
			{
				// A new Command is created on every get. Exceptions are caught inside the action,
				// so a failed export becomes a dialog instead of escaping to the UI.
				return new Command (() => 
				{
					try 
					{                        
						if (m_settingsManagerService != null)
						{                            
							m_settingsManagerService.ExportSettingsFolder();
						}
					} 
					catch (Exception ex) 
					{
						ReportError (ex);
						
					}
				});
			}
		}

		public Command ImportSettingsCommand
		{
			get 
			{
				// Mirrors the export command: it does nothing without the service and reports any
				// exception the same way.
				return new Command (() => 
				{
					try 
					{  
                        if (m_settingsManagerService != null)
                        {
                            m_settingsManagerService.ImportSettingsFolder();
                        }                        
					} 
					catch (Exception ex) 
					{
						ReportError (ex);

					}
				});
			}
		}

		#endregion
	}
}
