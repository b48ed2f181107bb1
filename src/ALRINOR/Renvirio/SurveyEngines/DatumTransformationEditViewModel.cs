/*
 * Backs a dialog that creates or edits a datum transformation from WGS84 to a local datum, using
 * either the seven-parameter Bursa-Wolf method or the ten-parameter Molodensky-Badekas method,
 * with an optional CSCS grid model. The ten numeric parameters live in one dictionary keyed by
 * short codes. The string properties bound to the view parse into and format out of that
 * dictionary. Lengths are edited in the user's length unit, while the transformation object holds
 * meters. Callers set IsCreatingTransformation first, then SpatialReference (create mode proposes
 * a free name) or DatumTransformation (edit mode loads an existing object's values). The Apply
 * command runs Validate, which checks the inputs, builds or updates the transformation, writes the
 * parameters back, and then raises OnClosed and closes the view.
 */
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.SurveyEngines
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Globalization;

    using log4net;
    using ALRINOR.Renvirio.GNSS;
    using ALRINOR.Renvirio.SpatialReferences;
    using MvvmCross.Platform;
    using System.Windows.Input;
    using MvvmCross.Core.ViewModels;
    using AppCore;
    using System.IO;
    using Xamarin.Forms;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Implements the page-validation, dialog and accept/cancel contracts, so the hosting view
    /// reports errors through OnError and learns the outcome through OnClosed.
    /// </summary>
    public class DatumTransformationEditViewModel : BaseViewModel ,IPageValidationEvents,IDialogViewModel,IDialogEvents,IAcceptCancelButtonViewModel
    {
        static ILog log = LogManager.GetLogger(typeof(DatumTransformationEditViewModel));
        private const string c_strNumFormat = "F3";
        /// <summary>
        /// Keys shared by m_dictParam2Value and m_dictParam2ParamName; each key names one of the
        /// ten transformation parameters.
        /// </summary>
        private const string c_strXTrans = "XTran";
        private const string c_strYTrans = "YTran";
        private const string c_strZTrans = "ZTran";
        private const string c_strXRot = "XRot";
        private const string c_strYRot = "YRot";
        private const string c_strZRot = "ZRot";
        private const string c_strX0 = "X0";
        private const string c_strY0 = "Y0";
        private const string c_strZ0 = "Z0";
        private const string c_strScale = "Scale";
        /// <summary>
        /// Label suffixes for rotations and scale; those values are copied to and from the
        /// transformation object without any unit conversion.
        /// </summary>
        private const string c_strUnitSecondsInBrackets = "(\")";
        private const string c_strUnitScaleInBrackets = "[ppm]";

        /// <summary>
        /// A name must be non-empty and made only of ASCII letters, digits, spaces, parentheses,
        /// plus signs, underscores and hyphens. A proposed name such as "Local (2)" passes; a name
        /// with a dot or an accented letter fails.
        /// </summary>
        private const string c_regex_name = "^[a-z A-Z0-9()+_-]+$";

        #region private variables
        private IDatum m_datum1;
        /// <summary>
        /// Names of the transformations already defined for the selected datum. The
        /// SpatialReference setter fills the list in create mode, and it is used both to propose a
        /// free name and to reject duplicates in Validate.
        /// </summary>
        private List<string> m_lstTransNames;
        private ICommand m_cmdSelectCscsFile;
        private ISpatialReference m_spatialRef;
        private IDatumTransformation m_datumTrans;
        private ListItem m_itemSelectedTransMethod; 
        private RenvirioVisibility m_visibilityGeoidOptions;
        /// <summary>
        /// Selection dialog built by ShowCscsFileSelectionDialog and read back in
        /// SelectCscsFileDialog_OnClosed.
        /// </summary>
        private ISelectionDialogViewModel m_dlgSelectCscs;
        private string m_strAcceptButtonText;
        private string m_strTitle;
        private RenvirioVisibility m_visibilityMolodenskyParams;
        /// <summary>
        /// Entries for the CSCS selection list: a leading None entry with a null Value, then one
        /// entry per available grid model. The list stays empty when no model exists.
        /// </summary>
        private List<SelectableListViewItem> m_lstCscsModels;
        /// <summary>
        /// Current value of each parameter by key. Translations and X0/Y0/Z0 are in the user's
        /// length unit while editing, and Validate converts them to meters in place. Validate
        /// rejects any entry that is NaN.
        /// </summary>
        private Dictionary<string, double> m_dictParam2Value;
        private string m_strCancelButtonText;
        /// <summary>
        /// Localised display name for each parameter key, used to name the offending field in the
        /// invalid-value message.
        /// </summary>
        private Dictionary<string, string> m_dictParam2ParamName;
        private SpatialReferenceFactoryClass m_spatialRefFactory = null;
        private ObservableCollection<ListItem> m_lstTransformationTypes;
        private MvxCommand m_cmdOkBtnClicked=null;
        private MvxCommand m_cmdCancelBtnClicked=null;
        /// <summary>
        /// Meters is the unit stored on the transformation object; m_scalarRefCurrentUnit is the
        /// unit shown to the user. Every length passes between the two.
        /// </summary>
        private IScalarReference m_scalarRefMeter = null;
        private IScalarReference m_scalarRefCurrentUnit;

        /// <summary>
        /// True while a new transformation is being built. It decides whether the SpatialReference
        /// setter proposes a name and whether Validate creates a new object.
        /// </summary>
        private bool m_bIsCreatingTrans;
        private bool m_bUseCscs;
        /// <summary>
        /// True only when at least one CSCS grid model exists; exposed as IsCSCSFileAvailable.
        /// </summary>
        private bool m_bIsCscsModelAvailable;

        private string m_strTransName;
        private string m_strCscsFile;
        private string m_strUnitLengthInBrackets;
        private string m_strCscsModelName;

        private INotificationManager m_NotificationManager = null;
        private IApplication RenvirioApp;
        #endregion

        #region Constructor
        /// <summary>
        /// Resolves the notification manager from the MvvmCross IoC container and passes it to the
        /// main constructor.
        /// </summary>
        public DatumTransformationEditViewModel() : this(Mvx.Resolve<Framework.INotificationManager>())
        {
        }
        public DatumTransformationEditViewModel(Framework.INotificationManager notificationManager)
        {
            m_strAcceptButtonText = Strings.Ok;
            m_strTitle = Strings.Transformation;
            m_strCancelButtonText = Strings.Cancel;

            RenvirioApp = DependencyService.Get<IApplication>();

            // Copies only the current culture's decimal separator into a fresh NumberFormatInfo;
            // every other formatting setting keeps that object's culture-independent defaults.
            decimalProvider = new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator };

            m_NotificationManager = notificationManager;

            // Any failure from this point on (settings lookup, unit lookup, model enumeration) is
            // logged and not rethrown. Later fields may then remain unset.
            try
            {
                m_strCscsModelName = Strings.None;

                m_lstTransformationTypes = new ObservableCollection<ListItem>();
                m_lstTransformationTypes.Add(new ListItem(AlrinorTransformationTypes.BursaWolf, "Alrinor Bursa-Wolf"));
                m_lstTransformationTypes.Add(new ListItem(AlrinorTransformationTypes.MolodenskyBadekas, "Alrinor Molodensky-Badekas"));

                // The view model starts in create mode; to edit an existing object, set
                // IsCreatingTransformation to false before SpatialReference.
                m_bIsCreatingTrans = true;

                m_visibilityGeoidOptions = RenvirioVisibility.Collapsed;
                m_visibilityMolodenskyParams = RenvirioVisibility.Collapsed;

                m_spatialRefFactory = new SpatialReferenceFactoryClass();

                m_lstTransNames = new List<string>();

                m_dictParam2Value = new Dictionary<string, double>();

                // Every parameter starts at 0, so each field shows "0" and passes Validate's NaN
                // check without any input.
                const double default_value = 0.0;
                m_dictParam2Value[c_strXTrans] = default_value;
                m_dictParam2Value[c_strYTrans] = default_value;
                m_dictParam2Value[c_strZTrans] = default_value;
                m_dictParam2Value[c_strXRot] = default_value;
                m_dictParam2Value[c_strYRot] = default_value;
                m_dictParam2Value[c_strZRot] = default_value;
                m_dictParam2Value[c_strScale] = default_value;
                m_dictParam2Value[c_strX0] = default_value;
                m_dictParam2Value[c_strY0] = default_value;
                m_dictParam2Value[c_strZ0] = default_value;

                m_dictParam2ParamName = new Dictionary<string, string>();
                m_dictParam2ParamName[c_strXTrans] = Strings.XTranslation;
                m_dictParam2ParamName[c_strYTrans] = Strings.YTranslation;
                m_dictParam2ParamName[c_strZTrans] = Strings.ZTranslation;
                m_dictParam2ParamName[c_strXRot] = Strings.XRotation;
                m_dictParam2ParamName[c_strYRot] = Strings.YRotation;
                m_dictParam2ParamName[c_strZRot] = Strings.ZRotation;
                m_dictParam2ParamName[c_strScale] = Strings.Scale;
                m_dictParam2ParamName[c_strX0] = Strings.X0;
                m_dictParam2ParamName[c_strY0] = Strings.Y0;
                m_dictParam2ParamName[c_strZ0] = Strings.Z0;

                // The length unit comes from the system unit settings. If its abbreviation is X,
                // every length label ends with "(X)".
                m_scalarRefCurrentUnit = ((IUnitSettings)RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.UnitSettings")).UnitOfLength;
                m_strUnitLengthInBrackets = "(" + m_scalarRefCurrentUnit.Abbreviation + ")";

                IScalarReferenceFactory scalarReferenceFactory = new ScalarReferenceFactoryClass();
                m_scalarRefMeter = scalarReferenceFactory.GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitMeters);

                m_lstCscsModels = new List<SelectableListViewItem>();
                var models = m_spatialRefFactory.GetDatumTransformationModels(alrinorGridBasedTransformationModelType.alrinorCCSModelType);
                // The None entry is added only when models exist, so an empty model list leaves
                // m_lstCscsModels empty as well.
                m_bIsCscsModelAvailable = models.Count > 0;
                if (m_bIsCscsModelAvailable)
                {
                    m_lstCscsModels.Add(new SelectableListViewItem() { Name = Strings.None, Value = null });
                    for (int i = 0; i < models.Count; ++i)
                    {
                        var model = models.get_Model(i);

                        // The displayed name is only the file name, and Value keeps the full
                        // dataset path. For a dataset ".../grids/a.csc", "a.csc" is shown while
                        // the full path is stored.
                        m_lstCscsModels.Add(new SelectableListViewItem() { Name = Path.GetFileName(model.Dataset), Value = model.Dataset });
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        #endregion

        #region Public Property

        public ObservableCollection<ListItem> TransformationMethods
        {
            get { return m_lstTransformationTypes; }
            set { m_lstTransformationTypes = value; this.RaisePropertyChanged(() => TransformationMethods); }
        }

        /// <summary>
        /// The chosen method decides which fields the view shows. The value must be non-null
        /// because its Value is read. A null Value keeps the current visibility, and only
        /// MolodenskyBadekas makes the X0/Y0/Z0 fields visible.
        /// </summary>
        public ListItem SelectedTransformationType
        {
            get { return m_itemSelectedTransMethod; }
            set
            {
                m_itemSelectedTransMethod = value;
                this.RaisePropertyChanged(() => SelectedTransformationType);

                if (m_itemSelectedTransMethod.Value != null)
                {
                    AlrinorTransformationTypes selected_trans = (AlrinorTransformationTypes)(m_itemSelectedTransMethod.Value);
                    
                    MolodenskyParamsVisibility = selected_trans == AlrinorTransformationTypes.MolodenskyBadekas ? RenvirioVisibility.Visible : RenvirioVisibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Uses the spatial reference's datum name first, then the loaded transformation's Datum2
        /// name, and "Local" otherwise. A datum named D gives "(WGS84 to D)".
        /// </summary>
        public string DirectionLabel
        {
            get
            {
                string strName = "Local";
                if (m_spatialRef != null)
                {
                    strName = m_spatialRef.Datum.Name;
                }
                else if (m_datumTrans != null)
                {
                    strName = m_datumTrans.Datum2.Name;
                }
                return string.Format("(WGS84 to {0})", strName);
            }
        }

        /// <summary>
        /// Translation and origin labels end with the current length unit, rotation labels with arc
        /// seconds, and the scale label with ppm.
        /// </summary>
        public string XTranslationLabel
        {
            get { return String.Format("{0} {1}", Strings.XTranslation, m_strUnitLengthInBrackets); }
        }
        public string YTranslationLabel
        {
            get { return String.Format("{0} {1}", Strings.YTranslation , m_strUnitLengthInBrackets); }
        }
        public string ZTranslationLabel
        {
            get { return String.Format("{0} {1}", Strings.ZTranslation , m_strUnitLengthInBrackets); }
        }
        public string XRotationLabel
        {
            get { return String.Format("{0} {1}", Strings.XRotation, c_strUnitSecondsInBrackets); }
        }
        public string YRotationLabel
        {
            get { return String.Format("{0} {1}", Strings.YRotation, c_strUnitSecondsInBrackets); }
        }
        public string ZRotationLabel
        {
            get { return String.Format("{0} {1}", Strings.ZRotation, c_strUnitSecondsInBrackets); }
        }
        public string X0Label
        {
            get { return String.Format("{0} {1}", Strings.X0, m_strUnitLengthInBrackets); }
        }
        public string Y0Label
        {
            get { return String.Format("{0} {1}", Strings.Y0, m_strUnitLengthInBrackets); }
        }
        public string Z0Label
        {
            get { return String.Format("{0} {1}", Strings.Z0, m_strUnitLengthInBrackets); }
        }
        public string ScaleLabel
        {
            get { return String.Format("{0} {1}", Strings.Scale, c_strUnitScaleInBrackets); }
        }

        /// <summary>
        /// Text of the name field. Validate checks it against the name pattern and, in create mode,
        /// against m_lstTransNames.
        /// </summary>
        public String TransformationName
        {
            get { return m_strTransName; }
            set { m_strTransName = value; this.RaisePropertyChanged(() => TransformationName); }
        }

        /// <summary>
        /// Used by every String* getter below, so values appear with the user's decimal separator.
        /// </summary>
        private NumberFormatInfo decimalProvider;

        /// <summary>
        /// String form of a parameter for the view. The getter shows NaN as an empty field and
        /// otherwise formats the value; 1.5 in a culture with a comma separator reads "1,5". The
        /// setter hands the text and 0.0 to LimitsViewModel.GetDouble. The same pattern repeats for
        /// every parameter below.
        /// </summary>
        public String StringXTranslation
        {
            get
            {
                if (Double.IsNaN(XTranslation))
                {
                    return "";
                }
                else
                {
                    return XTranslation.ToString(decimalProvider);
                }
            }
            set { XTranslation = AppCore.LimitsViewModel.GetDouble(value, 0.0); }
        }

        /// <summary>
        /// Reads and writes m_dictParam2Value directly and raises no change notification; Validate
        /// later reads the value from the dictionary.
        /// </summary>
        public double XTranslation
        {
            get { return m_dictParam2Value[c_strXTrans]; }
            set { m_dictParam2Value[c_strXTrans] = value; }
        }

        public String StringYTranslation
        {
            get
            {
                if (Double.IsNaN(YTranslation))
                {
                    return "";
                }
                else
                {
                    return YTranslation.ToString(decimalProvider);
                }
            }
            set { YTranslation = AppCore.LimitsViewModel.GetDouble(value, 0.0); }
        }

        public double YTranslation
        {
            get { return m_dictParam2Value[c_strYTrans]; }
            set { m_dictParam2Value[c_strYTrans] = value; }
        }

        public String StringZTranslation
        {
            get
            {
                if (Double.IsNaN(ZTranslation))
                {
                    return "";
                }
                else
                {
                    return ZTranslation.ToString(decimalProvider);
                }
            }
            set { ZTranslation = AppCore.LimitsViewModel.GetDouble(value, 0.0); }
        }

        public double ZTranslation
        {
            get { return m_dictParam2Value[c_strZTrans]; }
            set { m_dictParam2Value[c_strZTrans] = value; }
        }

        /// <summary>
        /// Rotation values are stored as entered, with no unit conversion in either direction.
        /// </summary>
        public String StringXRotation
        {
            get
            {
                if (Double.IsNaN(XRotation))
                {
                    return "";
                }
                else
                {
                    return XRotation.ToString(decimalProvider);
                }
            }
            set { XRotation = AppCore.LimitsViewModel.GetDouble(value, 0.0); }
        }

        public double XRotation
        {
            get { return m_dictParam2Value[c_strXRot]; }
            set { m_dictParam2Value[c_strXRot] = value; }
        }

        public String StringYRotation
        {
            get
            {
                if (Double.IsNaN(YRotation))
                {
                    return "";
                }
                else
                {
                    return YRotation.ToString(decimalProvider);
                }
            }
            set { YRotation = AppCore.LimitsViewModel.GetDouble(value, 0.0); }
        }

        public double YRotation
        {
            get { return m_dictParam2Value[c_strYRot]; }
            set { m_dictParam2Value[c_strYRot] = value; }
        }

        public String StringZRotation
        {
            get
            {
                if (Double.IsNaN(ZRotation))
                {
                    return "";
                }
                else
                {
                    return ZRotation.ToString(decimalProvider);
                }
            }
            set { ZRotation = AppCore.LimitsViewModel.GetDouble(value, 0.0); }
        }

        public double ZRotation
        {
            get { return m_dictParam2Value[c_strZRot]; }
            set { m_dictParam2Value[c_strZRot] = value; }
        }

        /// <summary>
        /// Scale is copied to the transformation object as entered, with no conversion from ppm.
        /// </summary>
        public String StringScale
        {
            get
            {
                if (Double.IsNaN(Scale))
                {
                    return "";
                }
                else
                {
                    return Scale.ToString(decimalProvider);
                }
            }
            set { Scale = AppCore.LimitsViewModel.GetDouble(value, 0.0); }
        }

        public double Scale
        {
            get { return m_dictParam2Value[c_strScale]; }
            set { m_dictParam2Value[c_strScale] = value; }
        }

        /// <summary>
        /// The origin fields X0/Y0/Z0 are used only by the Molodensky-Badekas method, but Validate
        /// still requires all three to be non-NaN.
        /// </summary>
        public String StringX0
        {
            get
            {
                if (Double.IsNaN(X0))
                {
                    return "";
                }
                else
                {
                    return X0.ToString(decimalProvider);
                }
            }
            set { X0 = AppCore.LimitsViewModel.GetDouble(value, 0.0); }
        }

        public double X0
        {
            get { return m_dictParam2Value[c_strX0]; }
            set { m_dictParam2Value[c_strX0] = value; }
        }

        public String StringY0
        {
            get
            {
                if (Double.IsNaN(Y0))
                {
                    return "";
                }
                else
                {
                    return Y0.ToString(decimalProvider);
                }
            }
            set { Y0 = AppCore.LimitsViewModel.GetDouble(value, 0.0); }
        }

        public double Y0
        {
            get { return m_dictParam2Value[c_strY0]; }
            set { m_dictParam2Value[c_strY0] = value; }
        }

        public String StringZ0
        {
            get
            {
                if (Double.IsNaN(Z0))
                {
                    return "";
                }
                else
                {
                    return Z0.ToString(decimalProvider);
                }

            }
            set { Z0 = AppCore.LimitsViewModel.GetDouble(value, 0.0); }
        }

        public double Z0
        {
            get { return m_dictParam2Value[c_strZ0]; }
            set { m_dictParam2Value[c_strZ0] = value; }
        }

        /// <summary>
        /// When true, Validate requires CSCSFile to be non-empty and attaches the matching grid
        /// model; when false, it clears the model.
        /// </summary>
        public bool UseCSCS
        {
            get { return m_bUseCscs; }
            set { m_bUseCscs = value; this.RaisePropertyChanged(() => UseCSCS); }
        }

        /// <summary>
        /// Full dataset path of the chosen grid model; Validate uses it to look up the model by
        /// name.
        /// </summary>
        public String CSCSFile
        {
            get { return m_strCscsFile; }
            set { m_strCscsFile = value; this.RaisePropertyChanged(() => CSCSFile); }
        }

        /// <summary>
        /// File name only, for display; it is also matched against the list entries' Name when the
        /// selection dialog opens.
        /// </summary>
        public String CSCSModelName
        {
            get { return m_strCscsModelName; }
            set { m_strCscsModelName = value; this.RaisePropertyChanged(() => CSCSModelName); }
        }

        /// <summary>
        /// Besides storing the value, calling the MolodenskyVisibility setter raises that
        /// property's change notification, so views bound to the bool refresh too.
        /// </summary>
        public RenvirioVisibility MolodenskyParamsVisibility
        {
            get { return m_visibilityMolodenskyParams; }
            set
            {
                m_visibilityMolodenskyParams = value;

                MolodenskyVisibility = MolodenskyParamsVisibility == RenvirioVisibility.Visible;

                this.RaisePropertyChanged(() => MolodenskyParamsVisibility);
            }
        }

        /// <summary>
        /// Derived from MolodenskyParamsVisibility. The setter ignores its value and only raises
        /// the change notification.
        /// </summary>
        public bool MolodenskyVisibility
        {
            get { return MolodenskyParamsVisibility == RenvirioVisibility.Visible; }
            set
            { this.RaisePropertyChanged(() => MolodenskyVisibility);}
        }

        public bool IsCreatingTransformation
        {
            get { return m_bIsCreatingTrans; }
            set { m_bIsCreatingTrans = value; this.RaisePropertyChanged(() => IsCreatingTransformation); }
        }

        /// <summary>
        /// Loads an existing transformation into the fields. The value must be non-null because its
        /// Name is read first. Any failure is logged and stops loading part way.
        /// </summary>
        public IDatumTransformation DatumTransformation
        {
            get { return m_datumTrans; }
            set
            {
                try
                {
                    m_datumTrans = value;

                    TransformationName = m_datumTrans.Name;

                    AlrinorTransformationTypes selected_trans = AlrinorTransformationTypes.BursaWolf;
                    if ((m_datumTrans?.TryCast<IBursaWolfTransformation>() == true ? (IBursaWolfTransformation)m_datumTrans : null) != null)
                    {
                        selected_trans = AlrinorTransformationTypes.BursaWolf;
                    }
                    // This check runs after the Bursa-Wolf check, so an object that passes both
                    // casts is treated as Molodensky-Badekas.
                    if ((m_datumTrans?.TryCast<IMolodenskyBadekasTransformation>() == true ? (IMolodenskyBadekasTransformation)m_datumTrans : null) != null)
                    {
                        selected_trans = AlrinorTransformationTypes.MolodenskyBadekas;
                    }
                    foreach (ListItem item in m_lstTransformationTypes)
                    {
                        AlrinorTransformationTypes val = (AlrinorTransformationTypes)(item.Value);
                        if (val == selected_trans)
                        {
                            this.SelectedTransformationType = item;
                            break;
                        }
                    }

                    // Lengths are converted from meters to the user's unit; with feet as the unit,
                    // 100 m shows as about 328.084. The Bursa-Wolf branch leaves X0/Y0/Z0 at their
                    // previous values.
                    double dX = 0, dY = 0, dZ = 0, dRotX = 0, dRotY = 0, dRotZ = 0, dScale = 0;
                    double x0 = 0, y0 = 0, z0 = 0;
                    if (selected_trans == AlrinorTransformationTypes.BursaWolf)
                    {
                        ((m_datumTrans?.TryCast<IBursaWolfTransformation>() == true ? (IBursaWolfTransformation)m_datumTrans : null)).GetParameters(out dX, out dY, out dZ, out dRotX, out dRotY, out dRotZ, out dScale);
                        XTranslation = m_scalarRefMeter.Convert(dX, m_scalarRefCurrentUnit);
                        YTranslation = m_scalarRefMeter.Convert(dY, m_scalarRefCurrentUnit);
                        ZTranslation = m_scalarRefMeter.Convert(dZ, m_scalarRefCurrentUnit);
                        XRotation = dRotX;
                        YRotation = dRotY;
                        ZRotation = dRotZ;
                        Scale = dScale;
                    }
                    else if (selected_trans == AlrinorTransformationTypes.MolodenskyBadekas)
                    {
                        ((m_datumTrans?.TryCast<IMolodenskyBadekasTransformation>() == true ? (IMolodenskyBadekasTransformation)m_datumTrans : null)).GetParameters(out x0, out y0, out z0, out dX, out dY, out dZ, out dRotX, out dRotY, out dRotZ, out dScale);
                        X0 = m_scalarRefMeter.Convert(x0, m_scalarRefCurrentUnit);
                        Y0 = m_scalarRefMeter.Convert(y0, m_scalarRefCurrentUnit);
                        Z0 = m_scalarRefMeter.Convert(z0, m_scalarRefCurrentUnit);
                        XTranslation = m_scalarRefMeter.Convert(dX, m_scalarRefCurrentUnit);
                        YTranslation = m_scalarRefMeter.Convert(dY, m_scalarRefCurrentUnit);
                        ZTranslation = m_scalarRefMeter.Convert(dZ, m_scalarRefCurrentUnit);
                        XRotation = dRotX;
                        YRotation = dRotY;
                        ZRotation = dRotZ;
                        Scale = dScale;
                    }

                    // A grid model on the object turns the CSCS option on. CSCSFile keeps the full
                    // path and CSCSModelName keeps only the file name.
                    var gridTrans = (IGridBasedTransformation)m_datumTrans;
                    if (gridTrans != null && gridTrans.Model != null)
                    {
                        UseCSCS = true;
                        CSCSFile = gridTrans.Model.Dataset;
                        CSCSModelName = System.IO.Path.GetFileName(gridTrans.Model.Dataset);
                    }
                    else
                    {
                        UseCSCS = false;
                        CSCSFile = "";
                        CSCSModelName = Strings.None;
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        /// <summary>
        /// The command is created on first access and reused afterwards.
        /// </summary>
        public System.Windows.Input.ICommand SelectCscsFile
        {
            get { return m_cmdSelectCscsFile = m_cmdSelectCscsFile ?? new MvxCommand(ShowCscsFileSelectionDialog); }
        }

        public bool IsCSCSFileAvailable
        {
            get { return m_bIsCscsModelAvailable; }
        }


        /// <summary>
        /// In create mode, gathers the names already used for this datum and proposes an unused
        /// one. Names are appended without clearing, so setting this more than once adds to the
        /// list. Any failure is logged.
        /// </summary>
        public ISpatialReference SpatialReference
        {
            get { return m_spatialRef; }
            set
            {
                try
                {
                    m_spatialRef = value;

                    if (IsCreatingTransformation)
                    {
                        var transEnum = m_spatialRefFactory.GetDatumTransformationSet(m_spatialRef.Datum).GetDatumTransformations();
                        IDatumTransformation datumTran = null;
                        while ((datumTran = transEnum.Next()) != null)
                        {
                            m_lstTransNames.Add(datumTran.Name);
                        }


                        // Get dataum name without (number)
                        Regex regex = new Regex(@"\([0-9]*\)");
                        string strDatumName = m_spatialRef.Datum.Name;
                        var matchCollection = regex.Matches(strDatumName);
                        if (matchCollection != null)
                        {
                            if (matchCollection.Count > 0)
                            {
                                // Only the last bracketed number is removed, and only when it ends
                                // the name. "Local (2)" becomes "Local", while "A (1) B" stays
                                // unchanged.
                                var strBracket = matchCollection[matchCollection.Count - 1].Value;
                                if (strDatumName.EndsWith(strBracket))
                                {
                                    strDatumName = strDatumName.Substring(0, strDatumName.Length - strBracket.Length).Trim();
                                }
                            }
                        }

                        // Picks the lowest n from 1 upward for which "name (n)" is unused. If
                        // "Local (1)" and "Local (2)" exist, "Local (3)" is proposed.
                        int i = 1;
                        string strTransName;
                        while (true)
                        {
                            strTransName = string.Format("{0} ({1})",strDatumName, i);
                            if (!m_lstTransNames.Contains(strTransName))
                            {
                                break;
                            }
                            ++i;
                        }
                        TransformationName = strTransName;
                    }
                }
                catch (Exception ex)
                {
                    log.Error(null, ex);
                }
            }
        }

        #endregion

        #region Private Method
        /// <summary>
        /// Closes only when Validate succeeds. OnClosed fires before the view closes, and the
        /// product type decides which Close overload is used.
        /// </summary>
        private void OnOkButtonClicked()
        {
            if(Validate())
            {
                if (OnClosed != null)
                    OnClosed(DialogViewResult.Accepted);

                if (RenvirioApp.Product == ProductType.Flexline)
                {
                    Close();
                }
                else
                    Close(this);
            }
        }

        /// <summary>
        /// Runs the checks in order: name present, name pattern, name unique (create mode only), no
        /// NaN parameter, grid file set when CSCS is on. The first failure reports through OnError
        /// and returns false before any state changes. After the checks, the length values are
        /// converted to meters in place, so once this returns the dictionary holds meters.
        /// </summary>
        public bool Validate()
        {
            try
            {
                if (string.IsNullOrEmpty(m_strTransName))
                {
                    ShowErrorMessage(Strings.MsgEnterTransName);
                    return false;
                }

                if (!Regex.IsMatch(m_strTransName, c_regex_name))
                {
                    ShowErrorMessage(Strings.MsgTransNameNotValid);
                    return false;
                }

                if (IsCreatingTransformation)
                {
                    if (m_lstTransNames.Contains(m_strTransName))
                    {
                        ShowErrorMessage(Strings.MsgTransformationExists);
                        return false;
                    }
                }

                foreach (var item in m_dictParam2Value)
                {
                    if (Double.IsNaN(item.Value))
                    {
                        ShowErrorMessage(string.Format(Strings.MsgEnterValidValue, m_dictParam2ParamName[item.Key]));
                        return false;
                    }
                }

                if (m_bUseCscs && string.IsNullOrEmpty(m_strCscsFile))
                {
                    ShowErrorMessage(Strings.MsgEnterCscsFile);
                    return false;
                }

                m_dictParam2Value[c_strXTrans] = m_scalarRefCurrentUnit.Convert(m_dictParam2Value[c_strXTrans], m_scalarRefMeter);
                m_dictParam2Value[c_strYTrans] = m_scalarRefCurrentUnit.Convert(m_dictParam2Value[c_strYTrans], m_scalarRefMeter);
                m_dictParam2Value[c_strZTrans] = m_scalarRefCurrentUnit.Convert(m_dictParam2Value[c_strZTrans], m_scalarRefMeter);
                m_dictParam2Value[c_strX0] = m_scalarRefCurrentUnit.Convert(m_dictParam2Value[c_strX0], m_scalarRefMeter);
                m_dictParam2Value[c_strY0] = m_scalarRefCurrentUnit.Convert(m_dictParam2Value[c_strY0], m_scalarRefMeter);
                m_dictParam2Value[c_strZ0] = m_scalarRefCurrentUnit.Convert(m_dictParam2Value[c_strZ0], m_scalarRefMeter);

                // Create mode builds a new object of the selected method. Datum1 is WGS84, Datum2
                // is the spatial reference's datum, and the direction is forward. A selected
                // method and SpatialReference must both be set first.
                if (m_bIsCreatingTrans)
                {

                    AlrinorTransformationTypes selected_trans = (AlrinorTransformationTypes)(m_itemSelectedTransMethod.Value);
                    if (selected_trans == AlrinorTransformationTypes.BursaWolf)
                    {
                        IBursaWolfTransformation bursaTran = new BursaWolfTransformationClass();
                        m_datumTrans = (IDatumTransformation)bursaTran;
                    }
                    else if (selected_trans == AlrinorTransformationTypes.MolodenskyBadekas)
                    {
                        IMolodenskyBadekasTransformation molodenskyTran = new MolodenskyBadekasTransformationClass();
                        m_datumTrans = (IDatumTransformation)molodenskyTran;
                    }

                    m_datumTrans.Name = m_strTransName;
                    m_datumTrans.Created = DateTime.Now;
                    m_datumTrans.Datum1 = m_spatialRefFactory.GetDatumByType((int)alrinorDatumType.alrinorDatumWGS1984);
                    m_datumTrans.Datum2 = m_spatialRef.Datum;
                    m_datumTrans.TransformationDirection = alrinorTransformationDirection.alrinorTransformationForward;
                }

                // Bursa-Wolf receives seven values. Molodensky-Badekas receives ten, with the
                // origin X0/Y0/Z0 first.
                if ((m_datumTrans?.TryCast<IBursaWolfTransformation>() == true ? (IBursaWolfTransformation)m_datumTrans : null) != null)
                {
                    ((m_datumTrans?.TryCast<IBursaWolfTransformation>() == true ? (IBursaWolfTransformation)m_datumTrans : null)).SetParameters(m_dictParam2Value[c_strXTrans], m_dictParam2Value[c_strYTrans], m_dictParam2Value[c_strZTrans],
                                                                                m_dictParam2Value[c_strXRot], m_dictParam2Value[c_strYRot], m_dictParam2Value[c_strZRot], m_dictParam2Value[c_strScale]);
                }
                if ((m_datumTrans?.TryCast<IMolodenskyBadekasTransformation>() == true ? (IMolodenskyBadekasTransformation)m_datumTrans : null) != null)
                {
                    ((m_datumTrans?.TryCast<IMolodenskyBadekasTransformation>() == true ? (IMolodenskyBadekasTransformation)m_datumTrans : null)).SetParameters(m_dictParam2Value[c_strX0], m_dictParam2Value[c_strY0], m_dictParam2Value[c_strZ0],
                                                                                        m_dictParam2Value[c_strXTrans], m_dictParam2Value[c_strYTrans], m_dictParam2Value[c_strZTrans],
                                                                                        m_dictParam2Value[c_strXRot], m_dictParam2Value[c_strYRot], m_dictParam2Value[c_strZRot], m_dictParam2Value[c_strScale]);
                }

                // The model is looked up by the stored full path. With CSCS off, the model is set
                // to null, which removes any grid previously attached.
                IGridBasedTransformationModel cscsModel = null;
                if (UseCSCS)
                {
                    cscsModel = m_spatialRefFactory.GetDatumTransformationModels(alrinorGridBasedTransformationModelType.alrinorCCSModelType).GetModelByName(m_strCscsFile);
                }
                ((IGridBasedTransformation)m_datumTrans).Model = cscsModel;

                // Every transformation saved here is marked as using ellipsoidal heights.
                m_datumTrans.HeightKind = alrinorHeightKind.alrinorElipsoidalHeight;

            }
            catch (Exception ex)
            {
                log.Error(null, ex);
                // Any exception is logged and makes Validate return false; in create mode the user
                // also sees a creation-failed notification.
                if (m_bIsCreatingTrans)
                    m_NotificationManager.ShowLong(Strings.MsgFailedTransformationCreation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Raises OnClosed with Rejected and closes the view without validating or changing the
        /// transformation.
        /// </summary>
        private void OnCancelButtonClicked()
        {

            if (OnClosed != null)
                OnClosed(DialogViewResult.Rejected);

            if (RenvirioApp.Product == ProductType.Flexline)
            {
                Close();
            }
            else
                Close(this);
        }

        /// <summary>
        /// Messages reach the user only if the view has subscribed to OnError; otherwise they are
        /// dropped.
        /// </summary>
        private void ShowErrorMessage(String strMsg)
        {
            if (OnError != null)
            {
                OnError(strMsg);
            }
        }

        /// <summary>
        /// Prepares the selection-list dialog with m_lstCscsModels and pre-selects the current
        /// model. The view actually shown is CscsViewModel, and its CscsSelected event updates the
        /// CSCS fields.
        /// </summary>
        private void ShowCscsFileSelectionDialog()
        {
            try
            {
                m_dlgSelectCscs = new SelectionListDialogViewModel();

                m_dlgSelectCscs.Title = Strings.CscsFile;

                ((SelectionListDialogViewModel)m_dlgSelectCscs).OnClosed += SelectCscsFileDialog_OnClosed;

                m_dlgSelectCscs.Items = m_lstCscsModels;

                // ToList forces the Select to run, which resets IsActive on every entry before the
                // current one is marked.
                m_lstCscsModels.Select(x => { x.IsActive = false; return x; }).ToList();

                // Pre-selects the current model only if its file exists on disk; otherwise it
                // pre-selects None.
                string strSelectedItem = RenvirioApp.FileExists(m_strCscsFile) ? m_strCscsModelName : Strings.None;
                if (!string.IsNullOrEmpty(strSelectedItem))
                {
                    // Single throws when no entry, or more than one entry, has this name; the
                    // empty catch then leaves nothing pre-selected.
                    try
                    {
                        m_dlgSelectCscs.SelectedItem = m_lstCscsModels.Single(item => item.Name == strSelectedItem);
                        m_lstCscsModels.Single(item => item.Name == strSelectedItem).IsActive=true;
                    }
                    catch { }
                }

                CscsViewModel cscsViewModel = new CscsViewModel(this.SpatialReference, strSelectedItem);
                // A None selection clears the CSCS fields. Any other value is taken as a full
                // path: CSCSFile stores it and CSCSModelName shows its file name.
                cscsViewModel.CscsSelected += (obj, val) =>
                {
                    if (val == Strings.None)
                    {
                        UseCSCS = false;
                        CSCSFile = "";
                        CSCSModelName = Strings.None;
                        return;
                    }
                
                    UseCSCS = true;
                    CSCSFile = val;
                    CSCSModelName = System.IO.Path.GetFileName(val);
                    
                };
                ShowView<CscsViewModel>(cscsViewModel);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Applies the list dialog's choice only on Accepted. An entry with a null Value (the None
        /// entry) turns CSCS off; any other entry stores its path and display name.
        /// </summary>
        void SelectCscsFileDialog_OnClosed(Framework.DialogViewResult result)
        {
            try
            {
                if (result == Framework.DialogViewResult.Accepted)
                {
                    if (m_dlgSelectCscs.SelectedItem.Value == null)
                    {
                        UseCSCS = false;
                        CSCSFile = "";
                        CSCSModelName = Strings.None;
                    }
                    else
                    {
                        UseCSCS = true;
                        CSCSFile = (string)m_dlgSelectCscs.SelectedItem.Value;
                        CSCSModelName = m_dlgSelectCscs.SelectedItem.Name;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion


        #region IPageValidationEvents interface implementation
        /// <summary>
        /// Raised by ShowErrorMessage with the localised text of the first failed validation check.
        /// </summary>
        public event PageValidationEvents.OnErrorEventHandler OnError;
        #endregion

        #region IDialogViewModel interface implementation

        public string Title
        {
            get
            {
                return m_strTitle;
            }
            set
            {
                m_strTitle = value;
            }
        }
        /// <summary>
        /// No message is shown for this dialog: the getter always returns an empty string and the
        /// setter discards its value.
        /// </summary>
        public string Message
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        /// <summary>
        /// Apply and Cancel commands are created on first access and reused afterwards.
        /// </summary>
        public ICommand Apply
        {
            get { return m_cmdOkBtnClicked = m_cmdOkBtnClicked ?? new MvxCommand(OnOkButtonClicked); }
        }

        public ICommand Cancel
        {
            get { return m_cmdCancelBtnClicked = m_cmdCancelBtnClicked ?? new MvxCommand(OnCancelButtonClicked); }
        }

        #endregion

        #region IDialogEvent interface implementation
        /// <summary>
        /// Raised with Accepted after a successful Validate, or with Rejected on cancel, before the
        /// view closes.
        /// </summary>
        public event DialogEvents.OnClosedEventHandler OnClosed;
        #endregion

        #region IAcceptCancelButtonViewModel interface implementation
        /// <summary>
        /// Starts as the localised Ok text and raises a change notification when replaced.
        /// </summary>
        public string AcceptButtonText
        {
            get
            {
                return m_strAcceptButtonText;
            }
            set
            {

                m_strAcceptButtonText = value;
                RaisePropertyChanged(() => AcceptButtonText);

            }
        }

        /// <summary>
        /// Starts as the localised Cancel text and raises a change notification when replaced.
        /// </summary>
        public string CancelButtonText
        {
            get
            {
                return m_strCancelButtonText;
            }
            set
            {

                m_strCancelButtonText = value;
                RaisePropertyChanged(() => CancelButtonText);

            }
        }
        #endregion

        #region IMvxViewModel functions
        /// <summary>
        /// Adds nothing to the base initialisation; all setup happens through the property setters.
        /// </summary>
        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
        }

        #endregion

    }
}
