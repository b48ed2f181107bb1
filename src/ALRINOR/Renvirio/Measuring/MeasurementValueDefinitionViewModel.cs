/*
 * Lets the user inspect and edit how one reading of a measuring device is handled: whether it is
 * stored as an attribute, whether it changes geometry, and which length unit it uses.
 * InitFromBundle must run first. It takes the reading's names and the measuring system's id from
 * the navigation bundle, looks the system up in the MeasuringSystems registry and finds the
 * matching IReadingDefinition among the device's capabilities. The property setters then write
 * straight into that definition and save the system at once. Accept publishes a
 * "ReadingDetailUpdate" notification through the messenger before closing; Cancel only closes.
 */
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.GNSS;
using MvvmCross.Plugins.Messenger;

namespace ALRINOR.Renvirio.Measuring
{
    /// <summary>
    /// Wraps one IReadingDefinition of one IMeasuringSystem. Most bound properties read and write
    /// that definition directly; until InitFromBundle has resolved m_readingDef and
    /// m_CurrentSystem they read false and ignore writes, and Accept only closes.
    /// </summary>
    public class MeasurementValueDefinitionViewModel : MvxViewModel, IAcceptCancelButtonViewModel
    {
        /// <summary>
        /// Optional category taken from the bundle. It widens the reading search to that category's
        /// values and is echoed in the published message.
        /// </summary>
        private string categoryName;

        private IMvxMessenger m_Messenger;

        private IReadingDefinition m_readingDef;
        private IMeasuringSystem m_CurrentSystem;

        private Renvirio.GNSS.ListItem m_itemUnitType = null;
        private ObservableCollection<Renvirio.GNSS.ListItem> m_lstUnitTypes = null;

        /// <summary>
        /// Parameterless constructor for the framework; it resolves the messenger from the Mvx IoC
        /// container and chains to the main constructor.
        /// </summary>
        public MeasurementValueDefinitionViewModel()
            : this(Mvx.Resolve<IMvxMessenger>())
        {

        }

        #region Properties

        public String Title { get; set; } = ALRINOR.Renvirio.SurveyEngines.Strings.ReadingTitle;
        public String Type { get; set; } = ALRINOR.Renvirio.SurveyEngines.Strings.Type;
        public String Unit { get; } = ALRINOR.Renvirio.SurveyEngines.Strings.Unit;
        public String Configuration { get; set; } = ALRINOR.Renvirio.SurveyEngines.Strings.Configuration;
        public string UsedAsAttributeText { get; set; } = ALRINOR.Renvirio.SurveyEngines.Strings.SaveAsAttribute; 
        public string UsedAsMeasurementText { get; set; } = ALRINOR.Renvirio.SurveyEngines.Strings.ModifyGeometry;

        #endregion

        public MeasurementValueDefinitionViewModel(IMvxMessenger messenger)
        {
            m_Messenger = messenger;

            AcceptCancelMenubarViewModel = new OkCancelMenubarViewModel();
            AcceptCancelMenubarViewModel.Apply = new MvxCommand(ReportAndClose);
            // Cancel closes without publishing, but edits to the toggles or the unit are already
            // saved by their setters, so cancelling does not revert them.
            AcceptCancelMenubarViewModel.Cancel = new MvxCommand(() =>
                {
                    this.Close(this);
                }
            );

            // initialize accept/cancel
            this.AcceptButtonText = AcceptCancelMenubarViewModel.AcceptButtonText;
            this.CancelButtonText = AcceptCancelMenubarViewModel.CancelButtonText;
        }

        public string AcceptButtonText { get; set; }
        public string CancelButtonText { get; set; }
        public OkCancelMenubarViewModel AcceptCancelMenubarViewModel { get; set; }

        public String Name
        {
            get;
            set;
        }

        /// <summary>
        /// Name of measurement value or meta data value
        /// </summary>
        public String SystemName { get; private set; }

        public string NameLabel { get { return ALRINOR.Renvirio.SurveyEngines.Strings.ReadingName; } }

        public string SystemNameLabel
        {
            get { return ALRINOR.Renvirio.SurveyEngines.Strings.ReadingSystemName; }
        }

        public String TypeValue
        {
            get; set;
        }

        /// <summary>
        /// Each write is persisted immediately with m_CurrentSystem.Save() rather than on Accept.
        /// No property change is raised, so the view is not notified of the new value.
        /// </summary>
        public bool UsedAsAttribute
        {
            get
            {
                return m_readingDef != null && m_readingDef.UsedAsAttribute;
            }
            set
            {
                if (m_readingDef == null) return;
                m_readingDef.UsedAsAttribute = value;
                m_CurrentSystem.Save();
            }
        }

        public bool UsedAsMeasurement
        {
            get
            {
                return m_readingDef != null && m_readingDef.UsedAsMeasurement;
            }
            set
            {
                if (m_readingDef == null) return;
                m_readingDef.UsedAsMeasurement = value;
                m_CurrentSystem.Save();
            }
        }

        public ObservableCollection<ListItem> UnitTypes
        {
            get
            {
                return m_lstUnitTypes;
            }
            set
            {
                m_lstUnitTypes = value;
                base.RaisePropertyChanged(() => UnitTypes);
            }
        }

        /// <summary>
        /// The cast requires every item's Value to be a MeasurementUnit, which InitFromBundle
        /// guarantees for the list it builds. Setting null would throw before the save.
        /// </summary>
        public ListItem SelectedType
        {
            get
            {
                return m_itemUnitType;
            }
            set
            {
                if (m_readingDef == null) return;
                m_itemUnitType = value;
                m_readingDef.MeasurementUnit = (MeasurementUnit)m_itemUnitType.Value;
                m_CurrentSystem.Save();
                base.RaisePropertyChanged(() => SelectedType);
            }
        }

        /// <summary>
        /// Meta values cannot modify geometry, so this and ConfigurationAvailable are false
        /// whenever the reading is a MetaValue.
        /// </summary>
        public bool UsedAsMeasurementAvailable {
            get
            {
                return m_readingDef != null && MeasurementType.MetaValue != m_readingDef.MeasurementType;
            }
        }

        public bool ConfigurationAvailable
        {
            get
            {
                return m_readingDef != null && MeasurementType.MetaValue != m_readingDef.MeasurementType;
            }
        }

        /// <summary>
        /// Readings whose unit is NotApplicable hide the unit picker. That unit is also absent from
        /// UnitTypes, which is why InitFromBundle falls back to the first entry for them.
        /// </summary>
        public bool ShowUnitSelection
        {
            get
            {
                return m_readingDef != null && MeasurementUnit.NotApplicable != m_readingDef.MeasurementUnit;
            }
        }

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The payload is keyed by SystemName, with the display Name as its value. For example,
        /// SystemName "DIST" and Name "Distance" give {"DIST":"Distance","UsedAsAttribute":"True"},
        /// plus "CategoryName" only when a non-empty category was passed. bool.ToString yields
        /// "True" or "False".
        /// </summary>
        private void ReportAndClose()
        {
            // Nothing was loaded, so there is nothing to report: close as Cancel does.
            if (m_readingDef == null)
            {
                this.Close(this);
                return;
            }

            // send message to other view models 
            var message = new Dictionary<string, string>();

            // we use SystemName as unique key
            message[SystemName] = Name;
            message["UsedAsAttribute"] = UsedAsAttribute.ToString();

            if (this.categoryName != null && this.categoryName.Length > 0)
            {
                message["CategoryName"] = this.categoryName;
            }

            m_Messenger
                .Publish(new ChangeNotification<Dictionary<string, string>>(this, "ReadingDetailUpdate", message));

            this.Close(this);
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            // These keys are read outside the try block, so a missing Name or SystemName entry
            // escapes this method instead of being logged.
            this.Name = parameters.Data["Name"].ToString();
            this.SystemName = parameters.Data["SystemName"].ToString();

            try
            {
                // The list order sets the picker order, and entry 0 (Meter) is the default
                // whenever no matching unit is found. The list is assigned to the field, so no
                // UnitTypes change is raised here; RaiseAllPropertiesChanged at the end covers it.
                m_lstUnitTypes = new ObservableCollection<ListItem>();
                m_lstUnitTypes.Add(new ListItem() { DisplayText = ALRINOR.Renvirio.AppCore.Strings.UnitMeters, Value = MeasurementUnit.Meter });
                m_lstUnitTypes.Add(new ListItem() { DisplayText = ALRINOR.Renvirio.AppCore.Strings.UnitCentimeters, Value = MeasurementUnit.Centimeter });
                m_lstUnitTypes.Add(new ListItem() { DisplayText = ALRINOR.Renvirio.AppCore.Strings.UnitFeet, Value = MeasurementUnit.Foot });
                m_lstUnitTypes.Add(new ListItem() { DisplayText = ALRINOR.Renvirio.AppCore.Strings.UnitInches, Value = MeasurementUnit.Inch });
                m_lstUnitTypes.Add(new ListItem() { DisplayText = ALRINOR.Renvirio.AppCore.Strings.UnitFeetInches, Value = MeasurementUnit.FootInch });

                m_itemUnitType = m_lstUnitTypes[0];

                // The bundle value must be a GUID string, or the constructor throws and the catch
                // below logs it. SingleOrDefault relies on registry ids being unique, which
                // RegisterMeasuringSystem enforces by ignoring duplicate ids.
                var measuringSystemId = new Guid(parameters.Data["MeasuringSystem"]);
                this.m_CurrentSystem = MeasuringSystems.Instance.SupportedSystems.SingleOrDefault((s) => s.Id == measuringSystemId);

                if (this.m_CurrentSystem != null)
                {
                    List<IReadingDefinition> allReadings = new List<IReadingDefinition>();
                    if (this.m_CurrentSystem.Device.Model.Capabilities.SupportedValues != null && this.m_CurrentSystem.Device.Model.Capabilities.SupportedValues.Count() > 0)
                    {
                        allReadings.AddRange(this.m_CurrentSystem.Device.Model.Capabilities.SupportedValues);
                    }

                    // With a category, values from every capability category of that name are
                    // appended after the device's top-level values, so the name lookup below
                    // prefers a top-level reading of the same name.
                    this.categoryName = parameters.Data.ContainsKey("CategoryName") ? parameters.Data["CategoryName"] : null;
                    if (this.categoryName != null && this.categoryName.Length > 0)
                    {
                        allReadings.AddRange(this.m_CurrentSystem.Device.Model.Capabilities.SupportedCategories.Where(x => x.Name.Equals(this.categoryName)).SelectMany(x => x.SupportedValues));
                    }

                    // If no reading has this name, m_readingDef stays null and the next line
                    // throws. The catch logs it, leaving the unit list at its default and
                    // TypeValue unset.
                    m_readingDef = allReadings.Where(x => x.Name == this.SystemName).FirstOrDefault();

                    this.TypeValue = MeasurementTypeFriendlyString(m_readingDef.MeasurementType);
                    // Assigned to the field rather than through SelectedType so that
                    // initialisation does not write the unit back or call Save.
                    m_itemUnitType = m_lstUnitTypes.Where(item => (MeasurementUnit)item.Value == m_readingDef.MeasurementUnit).FirstOrDefault();
                    if (m_itemUnitType == null || m_itemUnitType.Value == null)
                    {
                        m_itemUnitType = m_lstUnitTypes[0];
                    }
                }
            }
            catch (Exception excp)
            {
                log.Error(excp);
            }

            // Runs even after a logged failure, so the view always refreshes with whatever state
            // was reached.
            this.RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Maps a measurement type to a fixed English label. Both delta-height types share one
        /// label, and any unlisted type returns "Unknown Meta Data".
        /// </summary>
        public static string MeasurementTypeFriendlyString(MeasurementType type)
        {
            switch (type)
            {
                case MeasurementType.MetaValue:
                    return "Meta Data";
                case MeasurementType.Azimuth:
                    return "Azimuth";
                case MeasurementType.HorizontalAngle:
                    return "Horizontal Angle";
                case MeasurementType.VerticalAngle:
                    return "Vertical Angle";
                case MeasurementType.SlopeDistance:
                    return "Slope Distance";
                case MeasurementType.HorizontalDistance:
                    return "Horizontal Distance";
                case MeasurementType.DeltaHeightToMeasurement:
                    return "Delta Height";
                case MeasurementType.DeltaHeightToDevice:
                    return "Delta Height";
                case MeasurementType.AirPressure:
                    return "Pressure";
                case MeasurementType.Temperature:
                    return "Tempareture";
                case MeasurementType.Humidity:
                    return "Humidity";
            }

            return "Unknown Meta Data";
        }
    }
}
