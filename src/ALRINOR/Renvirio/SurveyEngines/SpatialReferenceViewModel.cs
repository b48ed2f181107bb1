/*
 * Backs a coordinate-system settings page made of three list rows: coordinate system, geoid and
 * datum transformation. Assigning SpatialReference or DatumTransformation rewrites those rows'
 * names and descriptions. Row taps, button commands and sub-dialogs feed their results back
 * through the same setters, through dialog OnClosed events or through messenger messages. Many
 * paths split on whether the product is Office: Office shows views in place through
 * PerformActionAnimated and reads or writes the survey engine directly, while other products pass
 * serialized values in a bundle and exchange notification messages. OK runs Validate, which
 * requires a datum transformation unless the datum is WGS84, and closing the view publishes the
 * result, reference and transformation as one message.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using Xamarin.Forms;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Plugins.Messenger;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;
using log4net;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// Implements IPageValidationEvents only through the OnError event, which ShowErrorMessage
    /// raises.
    /// </summary>
    public class SpatialReferenceViewModel : BaseViewModel, IPageValidationEvents
    {
        #region Constructors

        /// <summary>
        /// All steps run inside one try, so a failure part way leaves later fields null and is only
        /// logged. The order matters because later steps and the SpatialReference setter depend on
        /// earlier ones.
        /// </summary>
        public SpatialReferenceViewModel()
        {
            try
            {
                // The geoid dialog model is created once here and reused, and its OnClosed handler
                // is attached only here, so it fires once per close.
                m_dlgGeoidSelection = new GeoidSelectionViewModel();
                m_messenger = Mvx.Resolve<IMvxMessenger>();
                m_dlgGeoidSelection.OnClosed += GeoidSelectionDialog_OnClosed;
                // The user's length unit comes from the unit settings entry in system settings.
                // Together with the meter reference built below, it converts geoid separations
                // between the stored value and the displayed one.
                m_scalarRefCurrentUnit =
                    ((IUnitSettings)RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.UnitSettings")).UnitOfLength;

                IScalarReferenceFactory factory = new ScalarReferenceFactoryClass();
                m_scalarRefMeter = factory.GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitMeters);
                m_spatialRefFactory = new SpatialReferenceFactoryClass();

                // The button on the coordinate-system row opens the info dialog, while a tap on
                // the row itself goes through OnItemClicked.
                m_itemCoordSys = new SelectableListViewItem
                {
                    IsButtonClickable = true,
                    IsButtonVisible = true,
                    RadioButtonVisibility = RenvirioVisibility.Collapsed,
                    ButtonClickCommand = this.ShowCoordinateSystemInfo,
                    Image = "action_about_light"
                };
                m_itemGeoid = new SelectableListViewItem
                {
                    Name = Strings.GeoidModel,
                    Description = Strings.None,
                    IsButtonClickable = true,
                    IsButtonVisible = true,
                    RadioButtonVisibility = RenvirioVisibility.Collapsed,
                    ButtonClickCommand = this.SelectGeoidModel,
                    Image = "Menu_Points_Light"
                };
                m_itemDatumTrf = new SelectableListViewItem
                {
                    Name = Strings.Transformation,
                    Description = Strings.None,
                    IsButtonClickable = true,
                    IsButtonVisible = true,
                    RadioButtonVisibility = RenvirioVisibility.Collapsed,
                    ButtonClickCommand =   EditDatumTransformation,
                    Image = "Menu_Points_Light"
                };

                // Insertion order is the order of the rows on the page, and OnItemClicked tells
                // the rows apart by these object references.
                Items.Add(m_itemCoordSys);
                Items.Add(m_itemGeoid);
                Items.Add(m_itemDatumTrf);

                // This runs after the three rows and the geoid dialog model exist, because both
                // setters write into them. Done earlier, the setters would hit null fields, log
                // the exception and leave the rows blank.
                if(RenvirioApp.Product == ProductType.Office)
                {
                    SpatialReference = RenvirioApp.SurveyEngine.SpatialReference;
                    DatumTransformation = RenvirioApp.SurveyEngine.DatumTransformation;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public ICommand ShowCoordinateSystemInfo
        {
            get
            {
                // Created on first access and cached, so bindings get the same command each time.
                return this.m_cmdShowCoordSysInfo ?? (this.m_cmdShowCoordSysInfo = new MvxCommand(this.ShowInfoDialog));
            }
        }


        #endregion

        #region Properties

        public ISpatialReference SpatialReference
        {
            get { return m_spatialRef; }
            // Recomputes every row from the new value on each assignment. The transformation
            // button is first made visible and is hidden again only for a WGS84 datum. Example: a
            // projected system on WGS84 gets the projected label, uses its geographic system,
            // hides the transformation button and then describes the geoid. A null value gives the
            // unknown label, a null description and no geoid.
            set
            {
                try
                {
                    m_spatialRef = value;
                    m_itemDatumTrf.IsButtonVisible = true;
                   
                    m_itemCoordSys.Description = m_spatialRef != null ? m_spatialRef.Name : null;

                    // TryCast is reached through ?., so a null reference gives null == true, which
                    // is false, and the cast is skipped.
                    IGeographicCoordinateSystem geoCoordSys = (m_spatialRef?.TryCast<IGeographicCoordinateSystem>() == true ? (IGeographicCoordinateSystem)m_spatialRef : null);
                    if (geoCoordSys != null)
                    {
                        m_itemCoordSys.Name = Strings.InfoGeoCrdSystemShort;
                    }
                    else
                    {
                        IProjectedCoordinateSystem prjCoordSys = (m_spatialRef?.TryCast<IProjectedCoordinateSystem>() == true ? (IProjectedCoordinateSystem)m_spatialRef : null);
                        if (prjCoordSys != null)
                        {
                            m_itemCoordSys.Name = Strings.InfoPrjCrdSystemShort;
                            // A projected system supplies its geographic system for the datum and
                            // geoid checks below.
                            geoCoordSys = prjCoordSys.GeographicCoordinateSystem;
                        }
                        else
                        {
                            m_itemCoordSys.Name = Strings.InfoUnkCrdSystemShort;
                        }
                    }

                    // Geoid
                    if (geoCoordSys == null)
                    {
                        m_itemGeoid.Description = Strings.None;
                        m_dlgGeoidSelection.Type = GeoidSelectionViewModel.GeoidType.None;
                    }
                    else  
                    {
                        // A WGS84 datum needs no transformation, so the transformation row's
                        // button is hidden.
                        if (geoCoordSys.Datum.Code == (int)alrinorDatumType.alrinorDatumWGS1984)
                        {
                            m_itemDatumTrf.IsButtonVisible = false;
                        } 
                        IGeoid geoid = geoCoordSys.Datum.Geoid;
                        if (geoid == null)
                        {
                            m_itemGeoid.Description = Strings.None;
                            m_dlgGeoidSelection.Type = GeoidSelectionViewModel.GeoidType.None;
                        }
                        else if (geoid.Type == alrinorGeoidModelType.alrinorGeoidModelTypeAverageGeoidSeparation)
                        {
                            // The stored separation is converted between the meter reference and
                            // the user's unit before it reaches the dialog and the row.
                            // GeoidSelectionDialog_OnClosed does the reverse conversion.
                            m_dlgGeoidSelection.Type = GeoidSelectionViewModel.GeoidType.GeoidSeparation;
                            double dGeoidSeparation = m_scalarRefMeter.Convert(
                                geoid.AverageGeoidSeparation, m_scalarRefCurrentUnit);
                            m_dlgGeoidSelection.GeoidSeparation = dGeoidSeparation;
                            m_itemGeoid.Description = GetGeoidSeparationDisplayValue(dGeoidSeparation);
                        }
                        else if (geoid.Type == alrinorGeoidModelType.alrinorGeoidModelTypeGeoidModel && geoid.GeoidModel != null)
                        {
                            // A predefined geoid puts the dialog in PredefinedModel mode; any
                            // other model counts as a custom model file.
                            if (CoordUtil.HasPredefinedGeoid(m_spatialRef))
                            {
                                m_itemGeoid.Description = Strings.PredefinedGeoid;
                                m_dlgGeoidSelection.Type = GeoidSelectionViewModel.GeoidType.PredefinedModel;
                            }
                            else
                            {
                                m_dlgGeoidSelection.Type = GeoidSelectionViewModel.GeoidType.CustomModel;
                                // The dialog keeps the full dataset path, while the row shows only
                                // the file name.
                                m_dlgGeoidSelection.GeoidModelName = Path.GetFileName(geoid.GeoidModel.Dataset);
                                m_dlgGeoidSelection.Dataset = geoid.GeoidModel.Dataset;
                                m_itemGeoid.Description = m_dlgGeoidSelection.GeoidModelName;

                                // A custom model that points at the bundled .gem file in the
                                // resource data folder is still labelled as predefined, although
                                // the dialog type stays CustomModel.
                                if(geoid.GeoidModel.Dataset.Equals(Path.Combine(Sys.GetApplicationPath(Sys.ApplicationPathType.alrinorResourceDataPath), @"WGS84_WorldWide_10m_EGM2008.gem")))
                                {
                                    m_itemGeoid.Description = Strings.PredefinedGeoid;
                                }
                            }
                        }
                        else
                        {
                            // Other geoid types, or the model type with no model object, are
                            // treated as having no geoid.
                            m_itemGeoid.Description = Strings.None;
                            m_dlgGeoidSelection.Type = GeoidSelectionViewModel.GeoidType.None;
                        }
                    }

                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        public IDatumTransformation DatumTransformation
        {
            get { return m_datumTrans; }
            // Only stores the value and updates the row description; saving it or making it the
            // default is left to the callers.
            set
            {
                try
                {
                    m_datumTrans = value;
                    if (m_datumTrans == null)
                    {
                        m_itemDatumTrf.Description = Strings.None;
                    }
                    else
                    {
                        m_itemDatumTrf.Description = m_datumTrans.Name;
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        public ICommand SelectGeoidModel
        {
            // Lazily created and cached, like the other commands.
            get { return m_cmdShowGeoidSelDialog ?? (m_cmdShowGeoidSelDialog = new MvxCommand(ShowGeoidSelectionDialog)); }
        }

        public ICommand EditDatumTransformation
        {
            get { return m_cmdShowTrfEditDialog ?? (m_cmdShowTrfEditDialog = new MvxCommand(ShowTransformatonEditDialog)); }
        }

        public ObservableCollection<SelectableListViewItem> Items
        {
            get
            {
                return m_lstItems;
            }
            set
            {
                m_lstItems = value;
                RaisePropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// Handles taps on the list rows, which OnItemClicked tells apart by reference.
        /// </summary>
        public ICommand ItemClicked
        {
            get
            {

                m_cmdItemClicked = m_cmdSelectCoordSys ??
                                   (new MvxCommand<SelectableListViewItem>(OnItemClicked));
                return m_cmdItemClicked;
            }
        }

        public string AcceptButtonText
        {
            get { return Strings.Ok; }
        }

        public string CancelButtonText
        {
            get { return Strings.Cancel; }
        }

        /// <summary>
        /// Apply closes only when Validate passes; otherwise Validate has already shown its prompt.
        /// </summary>
        public ICommand Apply
        {
            get
            {
                if (m_cmdOkBtnClicked == null)
                {
                    m_cmdOkBtnClicked = new MvxCommand(OnOkButtonClicked);
                }
                return m_cmdOkBtnClicked;
            }
        }

        public ICommand Cancel
        {
            get
            {
                if (m_cmdCancelBtnClicked == null)
                {
                    m_cmdCancelBtnClicked = new MvxCommand(OnCancelButtonClicked);
                }
                return m_cmdCancelBtnClicked;
            }
        }

        public string Title
        {
            get { return m_strTitle; }
            set { m_strTitle = value; }
        }

        /// <summary>
        /// Publishing runs on a separate task, so it happens asynchronously to the close. It reads
        /// m_dlgResult, which Close sets.
        /// </summary>
        public void OnViewClosed()
        {
            Task _task = new Task(SendMessage);
            _task.Start();
        }

        #endregion

        #region Members

        private String GetGeoidSeparationDisplayValue(double dGeoidSeparation)
        {
            // Formats to three decimals in the current UI culture and appends the unit
            // abbreviation with no space. For example, 12.3456 with an abbreviation of m gives
            // 12.346m, or 12,346m under a comma-decimal culture.
            return dGeoidSeparation.ToString(c_strNumFormat, CultureInfo.CurrentUICulture) + m_scalarRefCurrentUnit.Abbreviation;
        }
        #endregion

        #region Interface Commands

        /// <summary>
        /// Dispatches on which of the three row objects was tapped; any other item does nothing.
        /// Failures are logged rather than thrown, including the reflection lookup below.
        /// </summary>
        private void OnItemClicked(SelectableListViewItem item)
        {
            try
            {
                if (item == m_itemCoordSys)
                {
                    // The MvvmCross messenger keeps a subscription alive only while its token is
                    // referenced, so the token is held in a field. The null check keeps repeated
                    // taps from adding more subscriptions.
                    if (m_mvxSpatialRefSubToken == null)
                    {
                        m_mvxSpatialRefSubToken = Mvx.Resolve<IMvxMessenger>().Subscribe<SpatialReferenceSelectedMessage>(OnSpatialReferenceSelected);
                    }

                    if (RenvirioApp.Product == ProductType.Office)
                    {
                        // Office shows the coordinate system list in place and passes the row's
                        // selection state as a getter and setter, so the animation can toggle it.
                        PerformActionAnimated(() => { ShowView<CoordinateSystemsViewModel>(null); },
                                              () => { return item.IsSelected; },
                                              (val) => { item.IsSelected = val; }, false);
                    }
                    else
                    {
                        // Last used CS not available in office.
                        Type dialogType = Type.GetType("ALRINOR.Renvirio.SurveyEngines.LastUsedCoordinateSystemDialogViewModel");
                        // Takes the first non-public instance method named ShowView and closes it
                        // over the dialog type resolved by name. Type.GetType with a name that has
                        // no assembly searches only the calling assembly and the core library. A
                        // null type makes MakeGenericMethod throw, and the catch logs it.
                        MethodInfo method = GetType()
                         .GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                         .Where(x => x.Name == "ShowView").FirstOrDefault()
                         .MakeGenericMethod(dialogType);
                        // The outer array is the argument list; its single argument, an empty
                        // object array, becomes ShowView's parameter.
                        method.Invoke(this, new object[] { new object[] { } });
                    }
                }
                else if (item == m_itemGeoid)
                {
                    ShowGeoidSelectionDialog();
                }
                else if (item == m_itemDatumTrf)
                {
                    // Resolves the system like the SpatialReference setter but checks projected
                    // first. A WGS84 datum needs no transformation, so the tap is ignored.
                    IGeographicCoordinateSystem geoCoordSys = null;
                    IProjectedCoordinateSystem prjCoordSys = (m_spatialRef?.TryCast<IProjectedCoordinateSystem>() == true ? (IProjectedCoordinateSystem)m_spatialRef : null);
                    if (prjCoordSys != null)
                    {
                        geoCoordSys = prjCoordSys.GeographicCoordinateSystem;
                    }
                    else
                    { 
                        geoCoordSys = (m_spatialRef?.TryCast<IGeographicCoordinateSystem>() == true ? (IGeographicCoordinateSystem)m_spatialRef : null);            
                    }

                    if(geoCoordSys != null && geoCoordSys.Datum.Code == (int)alrinorDatumType.alrinorDatumWGS1984)
                    {
                        return;
                    }

                    if (RenvirioApp.Product == ProductType.Office)
                    {
                        PerformActionAnimated(() =>
                            {
                                // The Office selection view gets the current reference and
                                // transformation directly. Its result returns as a
                                // DatumTransformationDialogClosed notification, which
                                // OnNotificationMessage handles.
                                var dlgDatumTransSelection = new DatumTransformationSelectionViewModel();
                                dlgDatumTransSelection.SpatialReference = m_spatialRef;
                                if (m_datumTrans != null)
                                {
                                    dlgDatumTransSelection.DatumTransformation = m_datumTrans;
                                }
                                if(m_mvxSubToken == null)
                                {
                                    m_mvxSubToken = Mvx.Resolve<IMvxMessenger>().Subscribe<MvxNotificationMessage>(OnNotificationMessage);
                                }
                                ShowView<DatumTransformationSelectionViewModel>(dlgDatumTransSelection);
                            },
                                                  () => { return item.IsSelected; },
                                                  (val) => { item.IsSelected = val; }, false);
                    }
                    else
                    {
                        // Other products pass the reference and transformation as strings in a
                        // bundle under the Param_ keys. An empty transformation string stands for
                        // none, and InitFromBundle reads it back as null.
                        IMvxBundle vmBundle = new MvxBundle();
                        string strSpatialRef = "";
                        string strDatTrf = "";

                        strSpatialRef = m_spatialRefFactory.SaveSpatialReferenceToString(m_spatialRef);
                        if (m_datumTrans != null)
                        {
                            strDatTrf = m_spatialRefFactory.SaveDatumTransformationToString(m_datumTrans);
                        }

                        vmBundle.Data.Add(Param_SpatialReference, strSpatialRef);
                        vmBundle.Data.Add(Param_DatumTransformation, strDatTrf);

                        m_mvxSubToken = Mvx.Resolve<IMvxMessenger>().Subscribe<MvxNotificationMessage>(OnNotificationMessage);
                        ShowViewModel<DatumTransformationSelectionViewModel>(vmBundle);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Handles a coordinate system picked from the list. It stores the system and saves it in
        /// the spatial reference set, then lets CoordSysSelected add a default geoid and
        /// transformation, and finally validates, which may prompt for a transformation.
        /// </summary>
        private void OnSpatialReferenceSelected(SpatialReferenceSelectedMessage obj)
        {
            SpatialReference = obj.SpatialReference;
            m_spatialRefFactory.GetSpatialReferenceSet(String.Empty).SaveSpatialReference(SpatialReference);

            CoordSysSelected(SpatialReference);
            Validate();
        }

        /// <summary>
        /// Only an OK result changes anything. It needs m_spatialRef to be set, because the geoid
        /// is written onto its datum, which is cast to IVerticalDatum for the assignment.
        /// </summary>
        private void GeoidSelectionDialog_OnClosed(DialogViewResult result)
        {
            try
            {
                if (result == DialogViewResult.OK)
                {
                    IDatum datum = m_spatialRef.Datum;

                    switch (m_dlgGeoidSelection.Type)
                    {
                        case GeoidSelectionViewModel.GeoidType.None:
                            ((IVerticalDatum)datum).Geoid = null;
                            m_itemGeoid.Description = Strings.None;
                            break;

                        case GeoidSelectionViewModel.GeoidType.PredefinedModel:
                            // The predefined geoid is a clone of the default geoid for the WGS84
                            // geographic system, not the object CoordUtil returns.
                            m_itemGeoid.Description = Strings.PredefinedGeoid;
                            ((IVerticalDatum)datum).Geoid = (IGeoid)((IClone)CoordUtil.GetDefaultGeoid(CoordUtil.GetGeographicCoordinateSystemForWGS84(true))).Clone();
                            break;

                        case GeoidSelectionViewModel.GeoidType.CustomModel:
                        case GeoidSelectionViewModel.GeoidType.GeoidSeparation:
                            // Both the custom and separation modes give the geoid a new model
                            // object; a geoid is created first when the datum has none.
                            IGeoidModel geoidModel = new AlrinorGeoidModelClass();
                            if (datum.Geoid == null)
                            {
                                ((IVerticalDatum)datum).Geoid = new GeoidClass();
                            }

                            datum.Geoid.GeoidModel = geoidModel;

                            if (m_dlgGeoidSelection.Type == GeoidSelectionViewModel.GeoidType.CustomModel)
                            {
                               geoidModel.Dataset = m_dlgGeoidSelection.Dataset;
                               datum.Geoid.Name = geoidModel.Name;
                               m_itemGeoid.Description = geoidModel.Name;
                            }
                            else
                            {
                                double dGeoidSeparation = m_dlgGeoidSelection.GeoidSeparation;
                                // Converts the entered value the reverse way from the
                                // SpatialReference setter's display conversion, and the row keeps
                                // showing the value as entered.
                                datum.Geoid.AverageGeoidSeparation = m_scalarRefCurrentUnit.Convert(dGeoidSeparation, m_scalarRefMeter);
                                m_itemGeoid.Description = GetGeoidSeparationDisplayValue(dGeoidSeparation);
                            }
                            break;
                    }

                    // Set up datum transformation
                    if (m_datumTrans != null)
                    {
                        // When a transformation exists, it is switched to ellipsoidal heights. Its
                        // second datum shares this datum's geoid object when it already has a
                        // geoid and is not WGS84.
                        m_datumTrans.HeightKind = alrinorHeightKind.alrinorHeightKindEllipsoidalHeight;
                        if (m_datumTrans.Datum2.Geoid != null && m_datumTrans.Datum2.Code != (int)alrinorDatumType.alrinorDatumWGS1984)
                        {
                            ((IVerticalDatum)m_datumTrans.Datum2).Geoid = datum.Geoid;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// The edit dialog model is built once through IoC and reused on later calls, so its
        /// OnClosed handlers are attached only when it is new.
        /// </summary>
        private void ShowTransformatonEditDialog()
        {
            try
            {
                bool bNewDialog = null == m_dlgEditTransformation;
                if (bNewDialog)
                {
                    m_dlgEditTransformation = Mvx.IocConstruct<DatumTransformationEditViewModel>();   
                    m_dlgEditTransformation.OnClosed += new DialogEvents.OnClosedEventHandler((result) =>
                        {
                                // On OK, the edited transformation replaces the current one, is
                                // saved into the transformation set for the reference's datum and
                                // becomes that datum's default.
                                if (result == DialogViewResult.OK)
                                {
                                    DatumTransformation = m_dlgEditTransformation.DatumTransformation;
                                    IDatumTransformationSet datumTrans = new SpatialReferenceFactoryClass().GetDatumTransformationSet(SpatialReference.Datum);
                                    datumTrans.SaveDatumTransformation(m_datumTrans);
                                    datumTrans.SetDefaultDatumTransformation(m_datumTrans);
                                }
                        });
                }

                // Each open refreshes the cached dialog from the current reference and
                // transformation.
                m_dlgEditTransformation.SpatialReference = m_spatialRef;
                if(m_datumTrans != null)
                {
                    m_dlgEditTransformation.Title = Strings.EditTransformation;
                    m_dlgEditTransformation.IsCreatingTransformation = false;
                    // The dialog edits a clone; m_datumTrans changes only through the OK handler.
                    m_dlgEditTransformation.DatumTransformation = (IDatumTransformation)((IClone)m_datumTrans).Clone();
                }
                else
                {
                    // With no transformation, the dialog opens in create mode with Bursa-Wolf
                    // preselected.
                    m_dlgEditTransformation.Title = Strings.CreateTransformation;
                    m_dlgEditTransformation.IsCreatingTransformation = true;
                    m_dlgEditTransformation.DatumTransformation = null;
                    m_dlgEditTransformation.SelectedTransformationType = new GNSS.ListItem(AlrinorTransformationTypes.BursaWolf, "Alrinor Bursa-Wolf");
                }


                if (RenvirioApp.Product == ProductType.Office)
                {
                    // Subscribed only with a new dialog: the dialog is cached, so each open would add one more handler.
                    if (bNewDialog)
                    m_dlgEditTransformation.OnClosed += new DialogEvents.OnClosedEventHandler((obj) =>
                        {
                            {
                                // On Office this handler runs after the one above. On OK it also
                                // validates the dialog, stores and defaults the transformation,
                                // applies the reference and transformation to the survey engine
                                // and saves the engine's settings.
                                if (obj == DialogViewResult.OK)
                                {
                                    m_dlgEditTransformation.Validate();
                                    DatumTransformation = m_dlgEditTransformation.DatumTransformation;
                                    IDatumTransformationSet datumTrans = new SpatialReferenceFactoryClass().GetDatumTransformationSet(SpatialReference.Datum);
                                    datumTrans.SaveDatumTransformation(DatumTransformation);
                                    datumTrans.SetDefaultDatumTransformation(DatumTransformation);
                                    RenvirioApp.SurveyEngine.ChangeSpatialReference(SpatialReference, DatumTransformation);
                                    RenvirioApp.SurveyEngine.Settings.Save();
                                }
                            }
                        });

                    // The transformation row's settings highlight is toggled around the animated
                    // show.
                    PerformActionAnimated(() => { ShowView<DatumTransformationEditViewModel>(m_dlgEditTransformation); },
                                          () => { return m_itemDatumTrf.IsSettingsButtonHighlighted; },
                                          (val) => { m_itemDatumTrf.IsSettingsButtonHighlighted = val; }, false);
                }
                else
                {

                    ShowView<DatumTransformationEditViewModel>(m_dlgEditTransformation);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// A new geoids view model and handler are created on each call, so handlers don't pile up.
        /// Office passes null and later rereads the survey engine's reference, while other products
        /// pass the current reference and take back the view model's reference.
        /// </summary>
        private void ShowGeoidSelectionDialog()
        {
            try
            {
                GeoidsViewModel gVM;
                if (RenvirioApp.Product == ProductType.Office)
                {
                    gVM = new GeoidsViewModel(null);
                }
                else
                {
                    gVM = new GeoidsViewModel(SpatialReference);
                }

                gVM.GeoidSelected += (object obj, string val) =>
                {
                    if (RenvirioApp.Product == ProductType.Office)
                    {
                        SpatialReference = RenvirioApp.SurveyEngine.SpatialReference;
                    }
                    else
                    {
                        SpatialReference = gVM.SpatialReference;
                    }

                    // The SpatialReference assignment above already set the row text; this
                    // replaces it based on the chosen path. The bundled .gem file shows the
                    // predefined label, and any other path shows its file name.
                    if(val.Equals(Path.Combine(Sys.GetApplicationPath(Sys.ApplicationPathType.alrinorResourceDataPath), @"WGS84_WorldWide_10m_EGM2008.gem")))
                    {
                            m_itemGeoid.Description = Strings.PredefinedGeoid;
                    }
                    else
                    {
                        m_itemGeoid.Description = Path.GetFileName(val);
                    }
                };


                PerformActionAnimated(() => { ShowView<GeoidsViewModel>(gVM); },
                                      () => { return m_itemGeoid.IsSelected; },
                                      (val) => { m_itemGeoid.IsSelected = val; }, false);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Needs a non-null m_spatialRef, because its Name supplies the titles; a null reference
        /// throws and is logged. Office wraps the info in a composite popup, and other products
        /// show it through the extensions service.
        /// </summary>
        private void ShowInfoDialog()
        {
            try
            {
                CoordinateSystemInfoViewModel infoVM = new CoordinateSystemInfoViewModel(m_spatialRef);
                infoVM.Title = m_spatialRef.Name;
                if (RenvirioApp.Product == ProductType.Office)
                {
                    CompositeDialogViewModel cdlg = new CompositeDialogViewModel();
                    cdlg.Content = infoVM;
                    cdlg.Title = m_spatialRef.Name;

                    PerformActionAnimated(() => { ShowPopup<CompositeDialogViewModel>(cdlg); }, 
                        () => { return m_itemCoordSys.IsSettingsButtonHighlighted; }, 
                        (val) => { m_itemCoordSys.IsSettingsButtonHighlighted = val; },
                        false);
                }
                else
                {
                    mvxExtensionsClass.ShowDialogViewModel(this, infoVM);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Raises OnError only when a handler is attached; otherwise nothing happens.
        /// </summary>
        private void ShowErrorMessage(string strMsg)
        {
            OnError?.Invoke(strMsg);
        }


        /// <summary>
        /// Prepares a newly chosen reference. Its datum gets a default geoid if it can hold one and
        /// has none. Then the reference is assigned, and the transformation is replaced by a clone
        /// of the default, or by null when there is no default.
        /// </summary>
        private void CoordSysSelected(ISpatialReference reference)
        {
            try
            {
                ISpatialReference spatialRef = reference;

                IGeographicCoordinateSystem geoCoordSys = (spatialRef?.TryCast<IGeographicCoordinateSystem>() == true ? (IGeographicCoordinateSystem)spatialRef : null);
                if (geoCoordSys == null)
                {
                    IProjectedCoordinateSystem prjCoordSys = (spatialRef?.TryCast<IProjectedCoordinateSystem>() == true ? (IProjectedCoordinateSystem)spatialRef : null);
                    if (prjCoordSys != null)
                    {
                        geoCoordSys = prjCoordSys.GeographicCoordinateSystem;
                    }
                }

                // The datum is reached with ?., so a missing datum leaves the vertical datum null
                // and skips the geoid step.
                IVerticalDatum verticalDatum = geoCoordSys == null ? null : (geoCoordSys.Datum?.TryCast<IVerticalDatum>() == true ? (IVerticalDatum)geoCoordSys.Datum : null);
                if ((verticalDatum != null) && (geoCoordSys.Datum.Geoid == null))
                {
                    // The ?. before Clone leaves Geoid null when there is no default geoid.
                    verticalDatum.Geoid = (IGeoid)((IClone)CoordUtil.GetDefaultGeoid(spatialRef))?.Clone();
                }

                // Assigned after the geoid step, so the setter's geoid description sees the new
                // geoid.
                SpatialReference = spatialRef;

                // Use a copy of the default datum transformation, if there is one
                IDatumTransformation newDatumTransformation = null;
                IDatumTransformation transformation = CoordUtil.GetDefaultDatumTransformation(spatialRef);
                if (transformation != null)
                {
                    newDatumTransformation = (IDatumTransformation)((IClone)transformation).Clone();
                }
                // Assigned unconditionally, so a reference with no default transformation clears
                // any earlier one.
                DatumTransformation = newDatumTransformation;       
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void OnOkButtonClicked()
        {
            if (Validate())
            {
                Close(DialogViewResult.OK);
            }
        }

        private void OnCancelButtonClicked()
        {
            Close(DialogViewResult.Cancel);
        }

        /// <summary>
        /// Office closes through the parameterless base overload, and other products pass this. The
        /// result is stored after closing and read later by SendMessage.
        /// </summary>
        private void Close(DialogViewResult result)
        {
            try
            {
                if (RenvirioApp.Product == ProductType.Office)
                {
                    base.Close();
                }
                else
                {
                    base.Close(this);
                }
                m_dlgResult = result;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void SendMessage()
        {
            try
            {
                MvxNotificationMessage message = new MvxNotificationMessage(this, MvxNotificationMessage.MessageId.SpatialReferenceDialogClosed);
                // The parameters are result, reference and transformation, in that order.
                // OnNotificationMessage expects the same layout, with the transformation at index
                // 2.
                message.Parameters = new object[] { m_dlgResult, SpatialReference, DatumTransformation };
                m_messenger.Publish<MvxNotificationMessage>(message);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void OnNotificationMessage(MvxNotificationMessage message)
        {
            try
            {
                // Acts only on DatumTransformationDialogClosed with an OK result. The
                // transformation at index 2 replaces the current one and becomes the datum's
                // default, without being saved into the set here.
                if (message.Id == MvxNotificationMessage.MessageId.DatumTransformationDialogClosed)
                {
                    object[] parameters = message.Parameters as object[];
                    if ((DialogViewResult)parameters[0] == DialogViewResult.OK)
                    {
                        DatumTransformation = parameters[2] as IDatumTransformation;
                        new SpatialReferenceFactoryClass().GetDatumTransformationSet(SpatialReference.Datum).SetDefaultDatumTransformation(m_datumTrans);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Returns false and shows a confirmation prompt when a transformation is needed but none
        /// is set; otherwise it returns true. A transformation is needed unless the geographic
        /// system, or the projected system's geographic system, has the WGS84 datum code. Example:
        /// a projected system on another datum with no transformation returns false and shows the
        /// prompt, while the same system with a transformation returns true.
        /// </summary>
        private bool Validate()
        {
            try
            {
                bool bTransformationRequired = true;
                int nWgs84DatumCode = CoordUtil.GetGeographicCoordinateSystemForWGS84(true).Datum.Code;

                IGeographicCoordinateSystem geoCoordSys = (m_spatialRef?.TryCast<IGeographicCoordinateSystem>() == true ? (IGeographicCoordinateSystem)m_spatialRef : null);
                IProjectedCoordinateSystem prjCoordSys = (m_spatialRef?.TryCast<IProjectedCoordinateSystem>() == true ? (IProjectedCoordinateSystem)m_spatialRef : null);
                if (geoCoordSys != null)
                {
                    if (geoCoordSys.Datum.Code == nWgs84DatumCode)
                    {
                        bTransformationRequired = false;
                    }
                }
                else if (prjCoordSys != null && prjCoordSys.GeographicCoordinateSystem.Datum.Code == nWgs84DatumCode)
                {
                    bTransformationRequired = false;
                }

                if (bTransformationRequired && m_datumTrans == null)
                {
                    // A new prompt and handler are created on each call. OK on the prompt opens
                    // the transformation edit dialog through DialogProvideDatumTrans_OnClosed.
                    ConfirmationDialogViewModel dlgConfirm = new ConfirmationDialogViewModel();
                    dlgConfirm.Title = Strings.EditTransformation;
                    dlgConfirm.Message = Strings.MsgDatumTransformationRequired;
                    dlgConfirm.OnClosed += DialogProvideDatumTrans_OnClosed;
                    if (RenvirioApp.Product == ProductType.Office)
                    {
                        ShowPopup<ConfirmationDialogViewModel>(dlgConfirm);
                    }
                    else
                    {
                        mvxExtensionsClass.ShowDialogViewModel(this, dlgConfirm);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return true;
        }

        private void DialogProvideDatumTrans_OnClosed(DialogViewResult result)
        {
            try
            {
                if (result == DialogViewResult.OK)
                {
                    ShowTransformatonEditDialog();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Restores state only when both keys are present, after the base has run. An empty
        /// transformation string means none, matching how OnItemClicked packs the bundle.
        /// </summary>
        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
            try
            {
                if (parameters.Data.ContainsKey(Param_SpatialReference) && parameters.Data.ContainsKey(Param_DatumTransformation))
                {
                    ISpatialReferenceFactory factory = new SpatialReferenceFactoryClass();
                    SpatialReference = factory.LoadSpatialReferenceFromString(parameters.Data[Param_SpatialReference]);
                    string strDatTrf = parameters.Data[Param_DatumTransformation];
                    IDatumTransformation datumTrans = null;
                    if (!string.IsNullOrEmpty(strDatTrf))
                    {
                        datumTrans = factory.LoadDatumTransformationFromString(strDatTrf);
                    }
                    DatumTransformation = datumTrans;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        #endregion

        #region Page Validation Interface Members

        public event ALRINOR.Renvirio.Framework.PageValidationEvents.OnErrorEventHandler OnError;

        #endregion

        #region Private

        /// <summary>
        /// Resolved in field initializers, which run before the constructor body, so the
        /// constructor can already use them.
        /// </summary>
        IMvxExtensions mvxExtensionsClass = Xamarin.Forms.DependencyService.Get<IMvxExtensions>();
        IRenvirioApplication RenvirioApp = DependencyService.Get<IRenvirioApplication>();
        ICoordinateUtilities CoordUtil = DependencyService.Get<ICoordinateUtilities>();
        private IMvxMessenger m_messenger;
        /// <summary>
        /// Set by Close and read by SendMessage when the view closes.
        /// </summary>
        private DialogViewResult m_dlgResult;

        private ISpatialReference m_spatialRef;
        private IDatumTransformation m_datumTrans;
        private IScalarReference m_scalarRefMeter;
        /// <summary>
        /// These tokens keep the messenger subscriptions alive for as long as this view model holds
        /// them.
        /// </summary>
        private MvxSubscriptionToken m_mvxSubToken;
        private MvxSubscriptionToken m_mvxSpatialRefSubToken;
        private IScalarReference m_scalarRefCurrentUnit;
        private ISpatialReferenceFactory m_spatialRefFactory;
        /// <summary>
        /// Reused for the life of this view model; the SpatialReference setter keeps its Type and
        /// values in step with the current geoid.
        /// </summary>
        private GeoidSelectionViewModel m_dlgGeoidSelection;
        private string m_strSpatialRefName;
        private string m_strSpatialRefDesc;
        private static readonly ILog log = LogManager.GetLogger(typeof(SpatialReferenceViewModel));
        private const string c_strNumFormat = "F3";
        private string m_strTitle = Strings.CoordinateSystem;
        private MvxCommand<SelectableListViewItem> m_cmdItemClicked;

        private MvxCommand<SelectableListViewItem> m_cmdSelectCoordSys;
        private ICommand m_cmdShowTrfEditDialog;
        private ICommand m_cmdShowGeoidSelDialog;
        /// <summary>
        /// The cached edit dialog built by ShowTransformatonEditDialog.
        /// </summary>
        private DatumTransformationEditViewModel m_dlgEditTransformation;
        private ObservableCollection<SelectableListViewItem> m_lstItems = new ObservableCollection<SelectableListViewItem>();
        private SelectableListViewItem m_itemGeoid;
        private SelectableListViewItem m_itemCoordSys;
        private SelectableListViewItem m_itemDatumTrf;

        private ICommand m_cmdOkBtnClicked;
        private ICommand m_cmdCancelBtnClicked;
        private ICommand m_cmdShowCoordSysInfo;


        /// <summary>
        /// Bundle keys used both by the bundle OnItemClicked builds and by InitFromBundle.
        /// </summary>
        public const string Param_SpatialReference = "SpatialReference";
        public const string Param_DatumTransformation = "DatumTransformation";
        #endregion
    }
}
