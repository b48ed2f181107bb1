using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace ALRINOR.Renvirio.RenvirioConnect
{
    public class AboutRenvirioConnectViewModel : BaseViewModel
    {
        public AboutRenvirioConnectViewModel()
            : base()
        {
       
            Product myProduct = Product.Info(ProductType.RenvirioConnect);
            string strReleaseDate = "";
            DateTime dtmValue;
            try
            {
                dtmValue = myProduct.SoftwareReleaseDate;
                // The result follows the current culture's short date pattern, so the same date
                // can show as day-first or month-first depending on the device.
                strReleaseDate = dtmValue.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
            }
            catch (Exception)
            {
                // The fallback converts the value again and formats it with the "d" specifier
                // under fixed US English rules.
                dtmValue = Convert.ToDateTime(myProduct.SoftwareReleaseDate);
                strReleaseDate = dtmValue.ToString("d", new CultureInfo("en-US"));
            }
            // Entries whose SelectedCommand is null are display-only rows.
            this.Categories = new List<SettingsGroupViewModel>()
            {
                new SettingsGroupViewModel()
                {
                    // ToUpper uses the current culture, so the group name's casing follows the
                    // device language.
                    Name = SurveyEngines.Strings.SetAboutTitle.ToUpper(),
                    Items = new List<SettingsItemViewModel>()
                    {
                        new SettingsItemViewModel()
                        {
                            Title = SurveyEngines.Strings.VersionInfo,
                            Subtitle = "Renvirio Connect " + myProduct.Version,
                            SelectedCommand = null
                        },
                        new SettingsItemViewModel()
                        {
                            Title = SurveyEngines.Strings.ReleaseDate,
                            Subtitle = strReleaseDate,
                            SelectedCommand = null
                        },
                        new SettingsItemViewModel()
                        {
                            Title = SurveyEngines.Strings.CopyrightInfo,
                            Subtitle = "2012 - " + myProduct.SoftwareReleaseDate.Year + " Alrinor Geosystems AG",
                            SelectedCommand = null
                        },
                        //OSLicenses
                        new SettingsItemViewModel()
                        {
                            Title = AppCore.Strings.OpenSource,                                                                
                            SelectedCommand = new MvxCommand(delegate
                                {
                                    try
                                    {
                                        // The name must exactly match the embedded resource's full
                                        // name. A mismatch yields a null stream, which makes the
                                        // StreamReader throw into the empty catch, so the tap
                                        // silently does nothing.
                                        Stream stream = typeof(AboutRenvirioConnectViewModel).GetTypeInfo().Assembly.GetManifestResourceStream("ALRINOR.Renvirio.RenvirioConnect.Resources.RenvirioConnectLicenses.txt");
                                        string data = "";
                                        using (var sr = new StreamReader(stream))
                                        {
                                            data = sr.ReadToEnd();
                                        }

                                        var lizhandler = new WebViewDialogViewModel();
                                        // The raw file text is handed to the dialog's Html
                                        // property without any conversion.
                                        lizhandler.Html = data;
                                        this.ShowPopup<WebViewDialogViewModel>(lizhandler);
                                    }
                                    catch (Exception) { }
                                })
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Unlike the group name, this title is not uppercased.
        /// </summary>
        public string Title
        {
            get { return SurveyEngines.Strings.SetAboutTitle; }
        }

        public List<SettingsGroupViewModel> Categories { get; set; }

    }
}
