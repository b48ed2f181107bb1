/*
 * A settings row that switches the geoid model on or off. Setting IsActive builds a new WGS 1984
 * geographic spatial reference whose geoid is either empty or backed by a model file, hands it to
 * the survey engine and saves the settings. The subtitle is then refreshed from the engine's
 * current geoid dataset. Selecting the row opens GeoidsViewModel, and the subtitle is refreshed
 * whenever a geoid is chosen there.
 */
using ALRINOR.Renvirio.AppCore;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using System;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SpatialReferences;
using System.IO;

namespace ALRINOR.Renvirio.SurveyEngines {
    public class GeoidSettingsItemViewModel: ActivatableSettingsItemViewModel {
        /// <summary>
        /// Used both as the bundled file under the local application path and to show the subtitle
        /// "EGM2008".
        /// </summary>
        public const string DEFAULT_GEOID_FILE = "WGS84_WorldWide_10m_EGM2008.gem";

        readonly IRenvirioApplication RenvirioApp = DependencyService.Get<IRenvirioApplication>();

        public GeoidSettingsItemViewModel() {
            Title = Strings.GeoidModelSettingsItemTitle;
            // This assignment goes through the overridden setter, so building the row already
            // re-applies the geoid and saves the settings.
            IsActive = RenvirioApp.SurveyEngine.SpatialReference?.Datum?.Geoid?.GeoidModel != null;

            SetSubtitle();
        }

        public override bool IsActive {
            get {
                return base.IsActive;
            }
            set {
                try {
                    base.IsActive = value;
                    // Reads the value back after base.IsActive has stored it. Switching off
                    // defines a geoid named "none".
                    if(!IsActive) {
                        SetGeoidModel(null);                        
                    }
                    else {
                        // Geoids named "EGM2008", after the bundled file, or "none" get the bundled
                        // default file. Any other geoid is resolved by its model Name under the
                        // user configuration path.
                        // If Geoid or its model is null, the exception is logged and the subtitle
                        // is still refreshed below.
                        if(RenvirioApp.SurveyEngine.SpatialReference.Datum.Geoid.Name.Equals("EGM2008") || RenvirioApp.SurveyEngine.SpatialReference.Datum.Geoid.Name.Equals(Path.GetFileNameWithoutExtension(DEFAULT_GEOID_FILE)) || RenvirioApp.SurveyEngine.SpatialReference.Datum.Geoid.Name.Equals("none")) {                            
                            SetGeoidModel(Path.Combine(Sys.GetApplicationPath(Sys.ApplicationPathType.envLocal), DEFAULT_GEOID_FILE));
                        } else {                            
                            SetGeoidModel(Path.Combine(Sys.GetApplicationPath(Sys.ApplicationPathType.envUserConfig), RenvirioApp.SurveyEngine.SpatialReference.Datum.Geoid.GeoidModel.Name));
                        }
                    }

                }
                catch(Exception ex) {
                    log.Error(ex);
                }
                SetSubtitle();
            }
        }

        /// <summary>
        /// Shows "EGM2008" for the bundled file and otherwise the file name without extension, so
        /// ".../Local.gem" shows "Local". Any failure, such as a missing model, shows NotAvailable.
        /// </summary>
        void SetSubtitle() {
            if(IsActive) {
                try {
                    var file = Path.GetFileName(RenvirioApp.SurveyEngine.SpatialReference.Datum.Geoid.GeoidModel.Dataset);
                    Subtitle = file == DEFAULT_GEOID_FILE ? "EGM2008" : Path.GetFileNameWithoutExtension(file);
                }
                catch(Exception e) {
                    log.Error(e);
                    Subtitle = string.Format(Strings.NotAvailable);
                }
            }
            else
                Subtitle = string.Format(Strings.NotAvailable);
        }

        /// <summary>
        /// Each call builds a new reference instead of changing the current one. A null or empty
        /// path defines "none" with 0. Otherwise the geoid is named after the file, so the default
        /// file gives "WGS84_WorldWide_10m_EGM2008".
        /// </summary>
        public static void SetGeoidModel(String strGeoidFile) {
            try {
                IRenvirioApplication RenvirioApp = DependencyService.Get<IRenvirioApplication>();
                ISpatialReferenceFactory spatRefFac = new SpatialReferenceFactoryClass();
                ISpatialReference spatialReference =  spatRefFac.CreateGeographicCoordinateSystem("WGS 1984", spatRefFac.GetDatumByType((int)alrinorDatumType.alrinorDatumWGS1984));

                IGeoid geoid = new GeoidClass();

                if(String.IsNullOrEmpty(strGeoidFile))
                    geoid.Define("none", 0);
                else {
                    IGeoidModel geoidModel = new AlrinorGeoidModelClass();
                    geoidModel.Dataset = strGeoidFile;
                    geoid.DefineEx(Path.GetFileNameWithoutExtension(strGeoidFile), geoidModel);
                }

                ((IVerticalDatum)spatialReference.Datum).Geoid = geoid;
                // The settings are saved only after the engine has taken the new reference.
                RenvirioApp.SurveyEngine.ChangeSpatialReference(spatialReference, RenvirioApp.SurveyEngine.DatumTransformation);
                RenvirioApp.SurveyEngine.Settings.Save();

            } catch(Exception e) {
                log.Error(e);
            }
        }

        /// <summary>
        /// The IsSelected getter and setter are handed to PerformActionAnimated so it can drive the
        /// row's selected state around showing the view.
        /// </summary>
        protected override void Selected() {

            GeoidsViewModel gVM = new GeoidsViewModel(null);
            gVM.GeoidSelected += (obj,val)=> {
                this.SetSubtitle();
            };                        
            PerformActionAnimated(() => {
                ShowView<GeoidsViewModel>(gVM);
            }, () => this.IsSelected, val => this.IsSelected = val);
        }

        static log4net.ILog log = log4net.LogManager.GetLogger(typeof(GeoidSettingsItemViewModel));
    }
}
