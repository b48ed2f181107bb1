/*
 * View model for editing the 2D, 3D and height position accuracy limits in the user's length unit.
 * The constructor reads the limits from PositionSettings and converts each positive one from
 * meters through a meter scalar reference. It then passes the result, formatted with two decimals,
 * through the string properties. Each string property validates the text with CheckMoreThan2Digits
 * and parses it with GetDouble into its double property. An empty entry becomes NaN, which the
 * getter shows as an empty string. SolutionTypeViewModel holds one selectable entry with text and
 * an icon.
 */
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SpatialReferences;
using MvvmCross.Core.ViewModels;
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using log4net;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.AppCore
{
    public class LimitsViewModel : BaseViewModel
    {
        /// <summary>
        /// Field initializers run before the constructor body, even those declared below it, so
        /// RenvirioApp and the zero defaults are ready when the body starts.
        /// </summary>
        private IApplication RenvirioApp = DependencyService.Get<IApplication>();
        public LimitsViewModel()
        {
            m_settings = RenvirioApp.SystemSettings;
            m_unitSettings = (IUnitSettings)RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.UnitSettings");
            m_metricUnit = m_unitSettings.UnitOfLength.Abbreviation;


            var posSettings = RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.PositionSettings") as IPositionSettings;
            var settings = RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.UnitSettings");

            m_unitSettings.UnitOfArea = (settings as IUnitSettings).UnitOfArea;
            m_unitSettings.UnitOfLength = (settings as IUnitSettings).UnitOfLength;

            // The raw settings values are assigned first. Limits of zero or less keep them,
            // because only positive ones are replaced below.
            AccuracyLimit2D = posSettings.Limits.AccuracyLimit2D;
            AccuracyLimit3D = posSettings.Limits.AccuracyLimit3D;
            AccuracyLimitHeight = posSettings.Limits.AccuracyLimitHeight;

            m_scalarRefCurrentUnit = m_unitSettings.UnitOfLength;
            IScalarReferenceFactory scalarRefFactory = new ScalarReferenceFactoryClass();
            m_scalarRefMeter = scalarRefFactory.GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitMeters);

            // String.Format uses the current culture, so the text may contain a comma, and
            // GetDouble accepts either separator. For example, a converted 1.456 becomes "1.46"
            // and is stored as 1.46, so the double ends up in the current unit rather than meters.
            if (AccuracyLimit2D > 0)
                StringAccuracyLimit2D = String.Format("{0:0.00}", m_scalarRefMeter.Convert(posSettings.Limits.AccuracyLimit2D, m_scalarRefCurrentUnit));
            if (AccuracyLimit3D > 0)
                StringAccuracyLimit3D = String.Format("{0:0.00}", m_scalarRefMeter.Convert(posSettings.Limits.AccuracyLimit3D, m_scalarRefCurrentUnit));
            if (AccuracyLimitHeight > 0)
                StringAccuracyLimitHeight = String.Format("{0:0.00}", m_scalarRefMeter.Convert(posSettings.Limits.AccuracyLimitHeight, m_scalarRefCurrentUnit));
           
        }

        private static readonly ILog log = LogManager.GetLogger(typeof(LimitsViewModel));
        public int NumberOfDecimals { get; } = 2;

        private string m_title;
        private double m_AccuracyLimit2D = 0;
        private double m_AccuracyLimit3D = 0;
        private double m_AccuracyLimitHeight = 0;
        private ISystemSettings m_settings;
        private IUnitSettings m_unitSettings;
        private SolutionTypeViewModel m_currentSolutionType = null;
        private string m_metricUnit;

        private IScalarReference m_scalarRefMeter;
        private IScalarReference m_scalarRefCurrentUnit;

        public string Title
        {
            get
            {
                return m_title;
            }
            set
            {
                m_title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public double AccuracyLimit2D
        {
            get
            {
                return m_AccuracyLimit2D;
            }
               set
            {
                m_AccuracyLimit2D = value;                
                RaisePropertyChanged(() => AccuracyLimit2D);
            }
        }

        public string StringAccuracyLimit2D
        {
            get
            {
                if (Double.IsNaN(AccuracyLimit2D))
                {
                    return "";
                }
                // The culture-dependent ToString reads back the stored double without rounding.
                return AccuracyLimit2D.ToString();
            }
            set
            {
                // Rejected text leaves the old value. Raising the change makes the bound view read
                // that value back, which replaces what was typed.
                if (CheckMoreThan2Digits(value))
                {
                    RaisePropertyChanged(() => StringAccuracyLimit2D);
                    return;
                }

                AccuracyLimit2D = GetDouble(value, 0);
            }
        }

        public double AccuracyLimit3D
        {
            get
            {
                return m_AccuracyLimit3D;
            }
            set
            {
                m_AccuracyLimit3D = value;                
                RaisePropertyChanged(() => AccuracyLimit3D);
            }
        }        

        public string StringAccuracyLimit3D
        {
            get
            {
                if (Double.IsNaN(AccuracyLimit3D))
                {
                    return "";
                }
                return AccuracyLimit3D.ToString();
            }            
            set
            {
                if (CheckMoreThan2Digits(value))
                {                    
                    RaisePropertyChanged(() => StringAccuracyLimit3D);
                    return;
                }

                AccuracyLimit3D = GetDouble(value, 0);
            }
        }

        public double AccuracyLimitHeight
        {
            get
            {
                return m_AccuracyLimitHeight;
            }
            set
            {
                m_AccuracyLimitHeight = value;                
                RaisePropertyChanged(() => AccuracyLimitHeight);
            }
        }        

        public string StringAccuracyLimitHeight
        {
            get
            {
                if (Double.IsNaN(AccuracyLimitHeight))
                {
                    return "";
                }
                return AccuracyLimitHeight.ToString();
            }            
            set
            {
                if (CheckMoreThan2Digits(value))
                {                    
                    RaisePropertyChanged(() => StringAccuracyLimitHeight);
                    return;
                }

                AccuracyLimitHeight = GetDouble(value, 0);
            }
        }      

        public string MetricUnit
        {
            get
            {
                return m_metricUnit;
            }            
        }

        public SolutionTypeViewModel CurrentSolutionType
        {
            get
            {
                return m_currentSolutionType;
            }
            set
            {
                m_currentSolutionType = value;
                RaisePropertyChanged(() => CurrentSolutionType);
            }
        }    

        /// <summary>
        /// Empty text gives NaN, so the field can be cleared. Otherwise commas become dots and the
        /// text is parsed with a dot separator, so "2,5" and "2.5" both give 2.5. Text that does
        /// not parse returns 0.
        /// </summary>
        public static double GetDouble(string value, double defaultValue)
        {
            if (value == "")
                return Double.NaN;

            try
            {
                value = value.Replace(",", ".");
                NumberFormatInfo format = new NumberFormatInfo
                {
                    NumberDecimalSeparator =
                        CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator
                };
                return Convert.ToDouble(value, format);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns true when the text must be rejected: it isn't an unsigned number with at most
        /// one separator, or it has more than two decimals. For example, "12,34" passes, while
        /// "12.345", "-1" and ".5" are rejected. "5." passes because the part after the dot is
        /// empty, and empty text passes so the field can be cleared.
        /// </summary>
        public static bool CheckMoreThan2Digits(string val)
        {
            if (val.Equals(""))
                return false;

            const string pattern = @"^[0-9]+(\.|\,){0,1}[0-9]*$";
            var rex = new Regex(pattern, RegexOptions.CultureInvariant);
            if (rex.IsMatch(val))
            {
                val = val.Replace(",", ".");
                if (!val.Contains("."))
                {
                    return false;
                }
                string[] intVal = val.Split('.');
                return (intVal[1].Length > 2);
            }
            return true;
        }

    }

    /// <summary>
    /// Only IsSelected raises change notifications, so Text and Icon should be set before the entry
    /// is bound.
    /// </summary>
    public class SolutionTypeViewModel : MvxNotifyPropertyChanged
    {
        private bool m_isSelected = false;

        public string Text { get; set; }
        public string Icon { get; set; }

        public bool IsSelected
        {
            get
            {
                return m_isSelected;
            }
            set
            {
                m_isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }
    }
}
