/*
 * Backs a dialog where the user chooses how heights are related to the geoid: no geoid, a
 * predefined model, a custom model file taken from those the spatial reference factory reports, or
 * a fixed separation value in the current length unit. The four Use* properties work as a radio
 * group. Setting one to true clears the other three and records the matching GeoidType, and the
 * Type setter drives the same flags. A second selection dialog lists the model files. When it
 * closes with OK, the custom option is switched on and the chosen name and dataset path are
 * stored. Apply checks the chosen option before raising OnClosed and closing, while Cancel closes
 * at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Core.ViewModels;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.SurveyDevices;
using System.Windows.Input;


namespace ALRINOR.Renvirio.SurveyEngines
{
    public class GeoidSelectionViewModel : BaseViewModel, IDialogViewModel, IDialogEvents
    {
        #region Enum
        public enum GeoidType
        {
            None,
            CustomModel,
            PredefinedModel,
            GeoidSeparation
        }
        #endregion

        #region Variables
        private const string c_strNumFormat = "F3";
        private GeoidType m_eGeoidType;
        private IGeoidModel m_geoidModel;  
        private ICommand m_cmdSelectGeoidFile;  
        private IScalarReference m_scalarRefCurrentUnit;
        private RenvirioVisibility m_visibilityGeoidFileName;
        private ISelectionDialogViewModel m_dlgSelectGeoid;
        private SpatialReferenceFactoryClass m_spatialRefFactory;
        private IRenvirioApplication RenvirioApp = Xamarin.Forms.DependencyService.Get<IRenvirioApplication>();
        #endregion

        #region Constructors
        public GeoidSelectionViewModel()
        {
            try
            {
                // The field is assigned directly, so no change notification is raised during
                // construction.
                m_strTitle = Strings.GeoidModel;
                // The type is stored in the field without going through the Type setter, so all
                // four Use* flags stay false until Type or one of them is assigned.
                m_eGeoidType = GeoidType.PredefinedModel;
                m_visibilityGeoidFileName = RenvirioVisibility.Collapsed;
                m_spatialRefFactory = new SpatialReferenceFactoryClass();
                // The length unit is read once here and only supplies the abbreviation shown in
                // GeoidSeparationLabel.
                m_scalarRefCurrentUnit = ((IUnitSettings)RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.UnitSettings")).UnitOfLength;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        #region Properties

        public GeoidType Type
        {
            get
            {
                return m_eGeoidType;
            }
            set
            {
                // The field is stored before the matching flag is set. If the flag setter refuses,
                // as UseGeoidFile does when no model files exist, the field still holds the
                // requested type.
                m_eGeoidType = value;
                switch (m_eGeoidType)
                {
                    case GeoidType.GeoidSeparation: 
                        UseGeoidSeparation = true; 
                        break;
                    case GeoidType.PredefinedModel: 
                        UseGeoidPredefined = true; 
                        break;
                    case GeoidType.None: 
                        UseGeoidNone = true; 
                        break;
                    case GeoidType.CustomModel: 
                        UseGeoidFile = true; 
                        break;
                }
            }
        }

        public string GeoidModelName
        {
            get
            {
                return m_strGeoidModelName;
            }
            set
            {
                m_strGeoidModelName = value;
                RaisePropertyChanged(() => GeoidModelName);
                // Any assignment, even null or empty, makes the file name visible, and nothing in
                // this class sets it back to collapsed.
                GeoidFileNameVisibility = RenvirioVisibility.Visible;
            }
        }

        public string Dataset
        {
            get
            {
                return m_strGeoidDataset;
            }
            set
            {
                m_strGeoidDataset = value;
            }
        }

        public string GeoidSeparationLabel
        {
            get
            {
                // Combines the localized label with the unit abbreviation in parentheses, so the
                // label follows the unit captured in the constructor.
                return string.Format("{0} ({1})", Strings.GeoidSeparation, m_scalarRefCurrentUnit.Abbreviation);
            }
        }

        public double GeoidSeparation
        {
            get
            {
                return m_dGeoidSep;
            }
            set
            {
                // The field starts as NaN, meaning no separation has been entered, and
                // OnOkButtonClicked rejects NaN when this option is chosen.
                m_dGeoidSep = value;
                RaisePropertyChanged(() => GeoidSeparation);
                // Entering a separation value selects the separation option automatically.
                if (!UseGeoidSeparation)
                {
                    UseGeoidSeparation = true;                    
                }
            }
        }

        public bool UseGeoidSeparation
        {
            get
            {
                return m_bUseGeoidSep;
            }
            set
            {
                m_bUseGeoidSep = value;
                RaisePropertyChanged(() => UseGeoidSeparation);
                // Only a true value clears the other options. Their false assignments raise
                // notifications but do not recurse further, and setting this flag to false leaves
                // m_eGeoidType unchanged.
                if (m_bUseGeoidSep)
                {
                    UseGeoidPredefined = false;                   
                    UseGeoidFile = false;
                    UseGeoidNone = false;
                    m_eGeoidType = GeoidType.GeoidSeparation;
                }
            }
        }

        public bool UseGeoidPredefined
        {
            get
            {
                return m_bUseGeoidPredef;
            }
            set
            {
                m_bUseGeoidPredef = value;
                RaisePropertyChanged(() => UseGeoidPredefined);
                if (m_bUseGeoidPredef)
                {
                    UseGeoidSeparation = false;
                    UseGeoidFile = false;
                    UseGeoidNone = false;
                    m_eGeoidType = GeoidType.PredefinedModel;
                }
            }
        }

        public bool UseGeoidFile
        {
            get
            {
                return m_bUseGeoidFile;
            }
            set
            {
                m_bUseGeoidFile = value;
                // Asks the factory on every set. With no model files the request is forced back to
                // false, so the custom option cannot be selected and the other options are left as
                // they were.
                if (!IsGeoidFileAvailable)
                {
                    m_bUseGeoidFile = false;
                }
                RaisePropertyChanged(() => UseGeoidFile);
                if (m_bUseGeoidFile)
                {
                    UseGeoidSeparation = false;
                    UseGeoidPredefined = false;
                    UseGeoidNone = false;
                    m_eGeoidType = GeoidType.CustomModel;
                }
            }
        }

        public bool UseGeoidNone
        {
            get
            {
                return m_bUseGeoidNone;
            }
            set
            {
                m_bUseGeoidNone = value;
                RaisePropertyChanged(() => UseGeoidNone);
                if (m_bUseGeoidNone)
                {
                    UseGeoidFile = false;
                    UseGeoidSeparation = false;
                    UseGeoidPredefined = false;
                    m_eGeoidType = GeoidType.None;
                }
            }
        }

        public bool IsGeoidFileAvailable
        {
            get
            {
                bool bAvailable = false;

                try
                {
                    // Queries the factory on every read. A failure is logged and reported as no
                    // files available.
                    bAvailable = m_spatialRefFactory.GetGeoidModels().Count > 0;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }

                return bAvailable;
            }
        }

        public RenvirioVisibility GeoidFileNameVisibility
        {
            get
            {
                return m_visibilityGeoidFileName;
            }
            set
            {
                m_visibilityGeoidFileName = value;
                RaisePropertyChanged(() => GeoidFileNameVisibility);
            }
        }

        public ICommand SelectGeoidFile
        {
            get
            {
                // Each command is created on first access and cached, so bindings always receive
                // the same instance.
                return m_cmdSelectGeoidFile = m_cmdSelectGeoidFile ?? new MvxCommand(ShowGeoidFileSelectionDialog);
            }
        }

        public string AcceptButtonText
        {
            get
            {
                return Strings.Ok;
            }
        }

        public string CancelButtonText
        {
            get
            {
                return Strings.Cancel;
            }
        }

        private MvxCommand m_cmdCheckGeoidFileOption;
        public MvxCommand ActivateGeoidFileOption
        {
            get
            {
                m_cmdCheckGeoidFileOption = m_cmdCheckGeoidFileOption ?? new MvxCommand(CheckGeoidFileOption);
                return m_cmdCheckGeoidFileOption;
            }
        }
        #endregion

        #region Methods

        private void CheckGeoidFileOption()
        {
            UseGeoidFile = true;
        }

        private void ShowGeoidFileSelectionDialog()
        {
            try
            {
                // When no model files exist the command does nothing.
                if (IsGeoidFileAvailable)
                {
                    // The dialog is created once and reused, so the OnClosed handler is attached
                    // only one time however often the command runs.
                    if (m_dlgSelectGeoid == null)
                    {
                        m_dlgSelectGeoid = new SelectionListDialogViewModel();
                        m_dlgSelectGeoid.Title = Strings.GeoidFile;
                        ((IDialogEvents)m_dlgSelectGeoid).OnClosed += new DialogEvents.OnClosedEventHandler(SelectGeoidFileDialog_OnClosed);
                    }

                    // The item list is rebuilt on each opening so it reflects the factory's
                    // current models. Name is the file name only and Value is the full dataset
                    // path, for example "/geoids/a.gtx" gives the name "a.gtx".
                    List<SelectableListViewItem> lstGeoidModels = new List<SelectableListViewItem>();
                    IGeoidModels geoidModels = m_spatialRefFactory.GetGeoidModels();

                    for(int i = 0; i < geoidModels.Count; i++)
                    {
                        IGeoidModel model = geoidModels.get_Model(i);
                        lstGeoidModels.Add(new SelectableListViewItem()
                        {
                            Name = System.IO.Path.GetFileName(model.Dataset),
                            Value = model.Dataset
                        });
                    }

                    m_dlgSelectGeoid.Items = lstGeoidModels;
                    if (!string.IsNullOrEmpty(m_strGeoidModelName))
                    {
                        try
                        {
                            // Preselects the item whose file name matches the stored name. If
                            // there is no match, or more than one, Single throws and the empty
                            // catch leaves nothing preselected.
                            m_dlgSelectGeoid.SelectedItem = (from item in lstGeoidModels where item.Name == m_strGeoidModelName select item).Single();
                        }
                        catch { }
                    }                   

                    mvxExtensionsClass.ShowDialogViewModel(this, (MvxViewModel)m_dlgSelectGeoid);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void OnOkButtonClicked()
        {
            try
            {
                bool bValid = true;
                // Only the separation and custom options need input. A separation that was never
                // entered, still NaN, or a custom option with no file chosen sets Message and
                // keeps the dialog open.
                if (m_eGeoidType == GeoidType.GeoidSeparation && double.IsNaN(m_dGeoidSep))
                {
                    m_strMsg = Strings.MsgGeoidSepInvalid;
                    bValid = false;
                }
                else if (m_eGeoidType == GeoidType.CustomModel && string.IsNullOrEmpty(m_strGeoidModelName))
                {
                    m_strMsg = Strings.MsgEnterGeoidFile;
                    bValid = false;
                }

                if (!bValid)
                    return;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            // Reached after valid input, and also when the check above throws, since the exception
            // is only logged.
            Close(Framework.DialogViewResult.OK);
        }

        private void SelectGeoidFileDialog_OnClosed(DialogViewResult result)
        {
            try
            {
                if (result == DialogViewResult.OK)
                {
                    // The custom option is turned on first, which clears the other three, and only
                    // then are the chosen name and full dataset path copied from the selected
                    // item.
                    UseGeoidFile = true;
                    GeoidModelName = m_dlgSelectGeoid.SelectedItem.Name;
                    Dataset = (string)m_dlgSelectGeoid.SelectedItem.Value;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void OnCancelButtonClicked()
        {
            Close(Framework.DialogViewResult.Cancel);
        }

        private void Close(DialogViewResult result)
        {
            try
            {
                // Subscribers are told the result before the view model is closed through the base
                // class.
                if (OnClosed != null)
                {
                    OnClosed(result);
                }

                base.Close(this);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        #region Commands

        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(GeoidSelectionViewModel));

        /// <summary>
        /// NaN marks the separation as not entered until a value is assigned.
        /// </summary>
        private double m_dGeoidSep = double.NaN;
        private string m_strMsg;
        private string m_strTitle;
        private string m_strGeoidModelName;
        private string m_strGeoidDataset;
        private IMvxExtensions mvxExtensionsClass = Xamarin.Forms.DependencyService.Get<IMvxExtensions>();
        private bool m_bUseGeoidSep;
        private bool m_bUseGeoidPredef;
        private bool m_bUseGeoidFile;
        private bool m_bUseGeoidNone;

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

        public string Message
        {
            get
            {
                return m_strMsg;
            }
            set
            {
                m_strMsg = value;
            }
        }

        private MvxCommand m_cmdOkBtnClicked;
        /// <summary>
        /// Bound to the accept button. It closes the dialog with OK only when the chosen option
        /// passes validation.
        /// </summary>
        public ICommand Apply
        {
            get
            {
                return m_cmdOkBtnClicked = m_cmdOkBtnClicked ?? new MvxCommand(OnOkButtonClicked);
            }
        }

        private MvxCommand m_cmdCancelBtnClicked;
        public ICommand Cancel
        {
            get
            {
                return m_cmdCancelBtnClicked = m_cmdCancelBtnClicked ?? new MvxCommand(OnCancelButtonClicked);
            }
        }

        public event DialogEvents.OnClosedEventHandler OnClosed;

        #endregion
    }
}
