/*
 * Fills the dictionary on construction with converters, colors, styles and lazily built templates;
 * later entries read earlier ones by key, so order matters.
 */
using System.Collections.ObjectModel;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ImageButton = ALRINOR.Renvirio.XForms.ImageButton;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class CommonResources : ResourceDictionary
    {
        public CommonResources()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Add("InverseBool", new InverseBooleanConverter());
            Add("ObjectToBool", new ObjectToBooleanConverter());
            Add("Capitals", new CapitalizeConverter());
            Add("StringToBool", new StringToBoolConverter());
            Add("Images", new ImageConverter());
            Add("RadioConverter", new BoolToImageConverter { TrueValue = "Radio_On", FalseValue = "Radio_Off" });

            Add("StandardBackground", Color.White);
            Add("StandardForeground", Color.Black);
            Add("TextLight", Color.FromRgb(128, 128, 128));
            Add("LightGray", Color.FromRgb(211, 211, 211));
            Add("LineLight", Color.FromHex("#33B5E5"));
            Add("Accent", Color.FromHex("#33B5E5"));

            var navigationPageStyle = new Style(typeof(NavigationPage));
            navigationPageStyle.Setters.Add(new Setter { Property = NavigationPage.BarBackgroundColorProperty, Value = Color.FromHex("#222222") });
            navigationPageStyle.Setters.Add(new Setter { Property = NavigationPage.BarTextColorProperty, Value = Color.FromHex("#F3F3F3") });
            Add(navigationPageStyle);

            var normalPage = new Style(typeof(ContentPage));
            normalPage.Setters.Add(new Setter { Property = Page.TitleProperty, Value = new Binding("Title") });
            normalPage.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = this["StandardBackground"] });
            Add("NormalPage", normalPage);

            var buttonBase = new Style(typeof(Button));
            buttonBase.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = this["StandardBackground"] });
            buttonBase.Setters.Add(new Setter { Property = Button.BorderRadiusProperty, Value = 0 });
            buttonBase.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = 15d });
            buttonBase.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 40d });
            Add("ButtonBase", buttonBase);

            Add(new Style(typeof(Button)) { BasedOn = (Style)this["ButtonBase"] });

            var soloButton = new Style(typeof(Button)) { BasedOn = (Style)this["ButtonBase"] };
            soloButton.Setters.Add(new Setter { Property = Button.BorderColorProperty, Value = this["Accent"] });
            soloButton.Setters.Add(new Setter { Property = Button.BorderWidthProperty, Value = 1d });
            Add("SoloButton", soloButton);

            var okCancelButtonColor = new OnPlatform<Color>();
            okCancelButtonColor.Platforms.Add(new On { Platform = new[] { "iOS" }, Value = this["Accent"] });
            okCancelButtonColor.Platforms.Add(new On { Platform = new[] { "Android" }, Value = "#000000" });
            Add("OkCancelButtonColor", okCancelButtonColor);

            var okButton = new Style(typeof(Button)) { BasedOn = (Style)this["ButtonBase"] };
            okButton.Setters.Add(new Setter { Property = Button.TextProperty, Value = new TransExtension { Key = "Ok" }.ProvideValue(null) });
            okButton.Setters.Add(new Setter { Property = Button.CommandProperty, Value = new Binding("OkCommand") });
            okButton.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = (Color)okCancelButtonColor });
            Add("OkButton", okButton);

            var cancelButton = new Style(typeof(Button)) { BasedOn = (Style)this["ButtonBase"] };
            cancelButton.Setters.Add(new Setter { Property = Button.TextProperty, Value = new TransExtension { Key = "Cancel" }.ProvideValue(null) });
            cancelButton.Setters.Add(new Setter { Property = Button.CommandProperty, Value = new Binding("CancelCommand") });
            cancelButton.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = (Color)okCancelButtonColor });
            Add("CancelButton", cancelButton);

            var menuButton = new Style(typeof(ImageButton));
            menuButton.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 32d });
            menuButton.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 32d });
            menuButton.Setters.Add(new Setter { Property = Image.SourceProperty, Value = new ImageResourceExtension { Source = "Menu_Points_Light" }.ProvideValue(null) });
            Add("MenuButton", menuButton);

            var expandButton = new Style(typeof(ImageButton));
            expandButton.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 32d });
            expandButton.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 32d });
            expandButton.Setters.Add(new Setter { Property = Image.SourceProperty, Value = new ImageResourceExtension { Source = "arrow_down" }.ProvideValue(null) });
            Add("ExpandButton", expandButton);

            var plusButton = new Style(typeof(ImageButton)) { BasedOn = (Style)this["MenuButton"] };
            plusButton.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 32d });
            plusButton.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 32d });
            plusButton.Setters.Add(new Setter { Property = Image.SourceProperty, Value = new ImageResourceExtension { Source = "Btn_Plus_Dark" }.ProvideValue(null) });
            Add("PlusButton", plusButton);

            var switchStyle = new Style(typeof(Switch));
            switchStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            Add(switchStyle);

            var labelBase = new Style(typeof(Label));
            labelBase.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
            labelBase.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            labelBase.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(12d, 0d) });
            labelBase.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = this["StandardForeground"] });
            Add("LabelBase", labelBase);

            Add(new Style(typeof(Label)) { BasedOn = (Style)this["LabelBase"] });

            var lightText = new Style(typeof(Label)) { BasedOn = (Style)this["LabelBase"] };
            lightText.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 15d });
            lightText.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = this["TextLight"] });
            Add("LightText", lightText);

            var pageTitle = new Style(typeof(Label));
            pageTitle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
            pageTitle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(10d, 12d, 8d, 0d) });
            pageTitle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = this["Accent"] });
            Add("PageTitle", pageTitle);

            var pageTitleInverse = new Style(typeof(Label)) { BasedOn = (Style)this["PageTitle"] };
            pageTitleInverse.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.White });
            pageTitleInverse.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(12d, 15d, 10d, 15d) });
            Add("PageTitleInverse", pageTitleInverse);

            var itemHeader = new Style(typeof(Label));
            itemHeader.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 18d });
            itemHeader.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(12d, 0d, 12d, -4d) });
            Add("ItemHeader", itemHeader);

            var activityIndicatorStyle = new Style(typeof(ActivityIndicator));
            activityIndicatorStyle.Setters.Add(new Setter { Property = ActivityIndicator.ColorProperty, Value = this["Accent"] });
            activityIndicatorStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            activityIndicatorStyle.Setters.Add(new Setter { Property = ActivityIndicator.IsRunningProperty, Value = true });
            activityIndicatorStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 32d });
            activityIndicatorStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 32d });
            Add(activityIndicatorStyle);

            var entryBase = new Style(typeof(Entry));
            entryBase.Setters.Add(new Setter { Property = Entry.FontSizeProperty, Value = 16d });
            entryBase.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            entryBase.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(10d, -4d, 10d, 10d) });
            entryBase.Setters.Add(new Setter { Property = Entry.TextColorProperty, Value = this["StandardForeground"] });
            Add("EntryBase", entryBase);

            Add(new Style(typeof(Entry)) { BasedOn = (Style)this["EntryBase"] });

            var pageTitleUnderlined = new Style(typeof(ContentControl));
            var pageTitleUnderlinedSetter = new Setter { Property = ContentControl.ContentTemplateProperty };
            var pageTitleUnderlinedTemplate = new DataTemplate();
            ((IDataTemplate)pageTitleUnderlinedTemplate).LoadTemplate = new PageTitleUnderlinedLoader { parentValues = new object[] { pageTitleUnderlinedTemplate, pageTitleUnderlinedSetter, pageTitleUnderlined, this }, root = this }.LoadDataTemplate;
            pageTitleUnderlinedSetter.Value = pageTitleUnderlinedTemplate;
            pageTitleUnderlined.Setters.Add(pageTitleUnderlinedSetter);
            Add("PageTitleUnderlined", pageTitleUnderlined);

            var dialogTitle = new Style(typeof(ContentControl));
            var dialogTitleSetter = new Setter { Property = ContentControl.ContentTemplateProperty };
            var dialogTitleTemplate = new DataTemplate();
            ((IDataTemplate)dialogTitleTemplate).LoadTemplate = new DialogTitleLoader { parentValues = new object[] { dialogTitleTemplate, dialogTitleSetter, dialogTitle, this }, root = this }.LoadDataTemplate;
            dialogTitleSetter.Value = dialogTitleTemplate;
            dialogTitle.Setters.Add(dialogTitleSetter);
            Add("DialogTitle", dialogTitle);

            var radioButtonRadius = new OnPlatform<int>();
            radioButtonRadius.Platforms.Add(new On { Platform = new[] { "iOS" }, Value = "5" });
            radioButtonRadius.Platforms.Add(new On { Platform = new[] { "Android" }, Value = "5" });
            Add("RadioButtonRadius", radioButtonRadius);

            var radioButtonHeight = new OnPlatform<double>();
            radioButtonHeight.Platforms.Add(new On { Platform = new[] { "iOS" }, Value = "10" });
            radioButtonHeight.Platforms.Add(new On { Platform = new[] { "Android" }, Value = "10" });
            Add("RadioButtonHeight", radioButtonHeight);

            var radioButtonWidth = new OnPlatform<double>();
            radioButtonWidth.Platforms.Add(new On { Platform = new[] { "iOS" }, Value = "10" });
            radioButtonWidth.Platforms.Add(new On { Platform = new[] { "Android" }, Value = "10" });
            Add("RadioButtonWidth", radioButtonWidth);

            var buttonRadio = new Style(typeof(Button));
            var disabledTrigger = new Trigger(typeof(Button)) { Property = VisualElement.IsEnabledProperty, Value = false };
            disabledTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = this["TextLight"] });
            buttonRadio.Triggers.Add(disabledTrigger);
            buttonRadio.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = this["Accent"] });
            buttonRadio.Setters.Add(new Setter { Property = Button.BorderRadiusProperty, Value = (int)radioButtonRadius });
            buttonRadio.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = (double)radioButtonHeight });
            buttonRadio.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = (double)radioButtonWidth });
            Add("ButtonRadio", buttonRadio);

            var twoLineListItem = new DataTemplate();
            ((IDataTemplate)twoLineListItem).LoadTemplate = new TwoLineListItemLoader { parentValues = new object[] { twoLineListItem, this }, root = this }.LoadDataTemplate;
            Add("TwoLineListItem", twoLineListItem);

            var selectableListItem = new DataTemplate();
            ((IDataTemplate)selectableListItem).LoadTemplate = new SelectableListItemLoader { parentValues = new object[] { selectableListItem, this }, root = this }.LoadDataTemplate;
            Add("SelectableListItem", selectableListItem);

            var selectableListItemWithImage = new DataTemplate();
            ((IDataTemplate)selectableListItemWithImage).LoadTemplate = new SelectableListItemWithImageLoader { parentValues = new object[] { selectableListItemWithImage, this }, root = this }.LoadDataTemplate;
            Add("SelectableListItemWithImage", selectableListItemWithImage);

            var activatableListItem = new DataTemplate();
            ((IDataTemplate)activatableListItem).LoadTemplate = new ActivatableListItemLoader { parentValues = new object[] { activatableListItem, this }, root = this }.LoadDataTemplate;
            Add("ActivatableListItem", activatableListItem);

            var selectableItem = new DataTemplate();
            ((IDataTemplate)selectableItem).LoadTemplate = new SelectableItemLoader { parentValues = new object[] { selectableItem, this }, root = this }.LoadDataTemplate;
            Add("SelectableItem", selectableItem);

            var groupSelectableItem = new DataTemplate();
            ((IDataTemplate)groupSelectableItem).LoadTemplate = new GroupSelectableItemLoader { parentValues = new object[] { groupSelectableItem, this }, root = this }.LoadDataTemplate;
            Add("GroupSelectableItem", groupSelectableItem);

            var sensorWithImage = new DataTemplate();
            ((IDataTemplate)sensorWithImage).LoadTemplate = new SensorWithImageLoader { parentValues = new object[] { sensorWithImage, this }, root = this }.LoadDataTemplate;
            Add("SensorWithImage", sensorWithImage);

            var dataListItem = new DataTemplate();
            ((IDataTemplate)dataListItem).LoadTemplate = new DataListItemLoader { parentValues = new object[] { dataListItem, this }, root = this }.LoadDataTemplate;
            Add("DataListItem", dataListItem);

            var radioItemWithImage = new DataTemplate();
            ((IDataTemplate)radioItemWithImage).LoadTemplate = new RadioItemWithImageLoader { parentValues = new object[] { radioItemWithImage, this }, root = this }.LoadDataTemplate;
            Add("RadioItemWithImage", radioItemWithImage);

            var radioItemNoImageButtonHidable = new DataTemplate();
            ((IDataTemplate)radioItemNoImageButtonHidable).LoadTemplate = new RadioItemNoImageButtonHidableLoader { parentValues = new object[] { radioItemNoImageButtonHidable, this }, root = this }.LoadDataTemplate;
            Add("RadioItemNoImageButtonHidable", radioItemNoImageButtonHidable);

            var radioItemNoImage = new DataTemplate();
            ((IDataTemplate)radioItemNoImage).LoadTemplate = new RadioItemNoImageLoader { parentValues = new object[] { radioItemNoImage, this }, root = this }.LoadDataTemplate;
            Add("RadioItemNoImage", radioItemNoImage);

            var radioItem = new DataTemplate();
            ((IDataTemplate)radioItem).LoadTemplate = new RadioItemLoader { parentValues = new object[] { radioItem, this }, root = this }.LoadDataTemplate;
            Add("RadioItem", radioItem);

            var btRadioItem = new DataTemplate();
            ((IDataTemplate)btRadioItem).LoadTemplate = new BTRadioItemLoader { parentValues = new object[] { btRadioItem, this }, root = this }.LoadDataTemplate;
            Add("BTRadioItem", btRadioItem);

            var dropdownItem = new DataTemplate();
            ((IDataTemplate)dropdownItem).LoadTemplate = new DropdownItemLoader { parentValues = new object[] { dropdownItem, this }, root = this }.LoadDataTemplate;
            Add("DropdownItem", dropdownItem);

            var checkableGroupedItem = new DataTemplate();
            ((IDataTemplate)checkableGroupedItem).LoadTemplate = new CheckableGroupedItemLoader { parentValues = new object[] { checkableGroupedItem, this }, root = this }.LoadDataTemplate;
            Add("CheckableGroupedItem", checkableGroupedItem);

            var cutOffAngle = new DataTemplate();
            ((IDataTemplate)cutOffAngle).LoadTemplate = new CutOffAngleLoader { parentValues = new object[] { cutOffAngle, this }, root = this }.LoadDataTemplate;
            Add("CutOffAngleViewModel", cutOffAngle);

            var antennaHeight = new DataTemplate();
            ((IDataTemplate)antennaHeight).LoadTemplate = new AntennaHeightLoader { parentValues = new object[] { antennaHeight, this }, root = this }.LoadDataTemplate;
            Add("AntennaHeightViewModel", antennaHeight);

            var nmeaLoggingRate = new DataTemplate();
            ((IDataTemplate)nmeaLoggingRate).LoadTemplate = new NMEALoggingRateLoader { parentValues = new object[] { nmeaLoggingRate, this }, root = this }.LoadDataTemplate;
            Add("NMEALoggingRateViewModel", nmeaLoggingRate);

            var limits = new DataTemplate();
            ((IDataTemplate)limits).LoadTemplate = new LimitsLoader { parentValues = new object[] { limits, this }, root = this }.LoadDataTemplate;
            Add("LimitsViewModel", limits);

            var separation = new DataTemplate();
            ((IDataTemplate)separation).LoadTemplate = new SeparationLoader { parentValues = new object[] { separation, this }, root = this }.LoadDataTemplate;
            Add("SeparationViewModel", separation);

            var antennaInfo = new DataTemplate();
            ((IDataTemplate)antennaInfo).LoadTemplate = new AntennaInfoLoader { parentValues = new object[] { antennaInfo, this }, root = this }.LoadDataTemplate;
            Add("AntennaInfoViewModel", antennaInfo);

            var ntripServer = new DataTemplate();
            ((IDataTemplate)ntripServer).LoadTemplate = new NTRIPServerLoader { parentValues = new object[] { ntripServer, this }, root = this }.LoadDataTemplate;
            Add("NTRIPServerViewModel", ntripServer);

            var smartPositionsServer = new DataTemplate();
            ((IDataTemplate)smartPositionsServer).LoadTemplate = new SmartPositionsServerLoader { parentValues = new object[] { smartPositionsServer, this }, root = this }.LoadDataTemplate;
            Add("SmartPositionsServerViewModel", smartPositionsServer);

            var queryItem = new DataTemplate();
            ((IDataTemplate)queryItem).LoadTemplate = new QueryItemLoader { parentValues = new object[] { queryItem, this }, root = this }.LoadDataTemplate;
            Add("QueryItem", queryItem);

            var taskTracker = new DataTemplate();
            ((IDataTemplate)taskTracker).LoadTemplate = new TaskTrackerLoader { parentValues = new object[] { taskTracker, this }, root = this }.LoadDataTemplate;
            Add("TaskTrackerViewModel", taskTracker);

            var progressDialog = new DataTemplate();
            ((IDataTemplate)progressDialog).LoadTemplate = new ProgressDialogLoader { parentValues = new object[] { progressDialog, this }, root = this }.LoadDataTemplate;
            Add("ProgressDialogViewModel", progressDialog);

            var featureServiceValidation = new DataTemplate();
            ((IDataTemplate)featureServiceValidation).LoadTemplate = new FeatureServiceValidationLoader { parentValues = new object[] { featureServiceValidation, this }, root = this }.LoadDataTemplate;
            Add("FeatureServiceValidationViewModel", featureServiceValidation);

            var radioBaseStation = new DataTemplate();
            ((IDataTemplate)radioBaseStation).LoadTemplate = new RadioBaseStationLoader { parentValues = new object[] { radioBaseStation, this }, root = this }.LoadDataTemplate;
            Add("RadioBaseStationViewModel", radioBaseStation);

            var occupationTimeDialog = new DataTemplate();
            ((IDataTemplate)occupationTimeDialog).LoadTemplate = new OccupationTimeDialogLoader { parentValues = new object[] { occupationTimeDialog, this }, root = this }.LoadDataTemplate;
            Add("OccupationTimeDialogViewModel", occupationTimeDialog);

            var arcGisOnlinePublish = new DataTemplate();
            ((IDataTemplate)arcGisOnlinePublish).LoadTemplate = new ArcGISOnlinePublishLoader { parentValues = new object[] { arcGisOnlinePublish, this }, root = this }.LoadDataTemplate;
            Add("ArcGISOnlinePublishViewModel", arcGisOnlinePublish);

            var arcGisOnlinePublishRename = new DataTemplate();
            ((IDataTemplate)arcGisOnlinePublishRename).LoadTemplate = new ArcGISOnlinePublishRenameLoader { parentValues = new object[] { arcGisOnlinePublishRename, this }, root = this }.LoadDataTemplate;
            Add("ArcGISOnlinePublishRenameViewModel", arcGisOnlinePublishRename);

            var listItemSwitch = new DataTemplate();
            ((IDataTemplate)listItemSwitch).LoadTemplate = new ListItemSwitchLoader { parentValues = new object[] { listItemSwitch, this }, root = this }.LoadDataTemplate;
            Add("ListItemSwitch", listItemSwitch);

            var nmeaListItemSwitch = new DataTemplate();
            ((IDataTemplate)nmeaListItemSwitch).LoadTemplate = new NMEAListItemSwitchLoader { parentValues = new object[] { nmeaListItemSwitch, this }, root = this }.LoadDataTemplate;
            Add("NMEAListItemSwitch", nmeaListItemSwitch);

            var listDataExplorer = new DataTemplate();
            ((IDataTemplate)listDataExplorer).LoadTemplate = new ListDataExplorerLoader { parentValues = new object[] { listDataExplorer, this }, root = this }.LoadDataTemplate;
            Add("ListDataExplorerViewModel", listDataExplorer);

            var coordinateSystemInfo = new DataTemplate();
            ((IDataTemplate)coordinateSystemInfo).LoadTemplate = new CoordinateSystemInfoLoader { parentValues = new object[] { coordinateSystemInfo, this }, root = this }.LoadDataTemplate;
            Add("CoordinateSystemInfoViewModel", coordinateSystemInfo);

            var datumTransformationEdit = new DataTemplate();
            ((IDataTemplate)datumTransformationEdit).LoadTemplate = new DatumTransformationEditLoader { parentValues = new object[] { datumTransformationEdit, this }, root = this }.LoadDataTemplate;
            Add("DatumTransformationEditViewModel", datumTransformationEdit);

            var twoLineListViewItem = new DataTemplate();
            ((IDataTemplate)twoLineListViewItem).LoadTemplate = new TwoLineListViewItemLoader { parentValues = new object[] { twoLineListViewItem, this }, root = this }.LoadDataTemplate;
            Add("TwoLineListViewItem", twoLineListViewItem);

            var profilePropTemplates = new TemplateSelector();
            var templates = (Collection<IDataTemplateWrapper>)profilePropTemplates.GetValue(TemplateSelector.TemplatesProperty);

            var rtkAutoConnectWrapper = new DataTemplateWrapper { Type = typeof(RTKAutoConnectItem) };
            var rtkAutoConnectTemplate = new DataTemplate();
            ((IDataTemplate)rtkAutoConnectTemplate).LoadTemplate = new RTKAutoConnectItemLoader { parentValues = new object[] { rtkAutoConnectTemplate, rtkAutoConnectWrapper, profilePropTemplates, this }, root = this }.LoadDataTemplate;
            rtkAutoConnectWrapper.WrappedTemplate = rtkAutoConnectTemplate;
            templates.Add(rtkAutoConnectWrapper);

            templates.Add(new DataTemplateWrapper { Type = typeof(SelectableListViewItem), WrappedTemplate = (DataTemplate)this["SelectableListItem"] });
            templates.Add(new DataTemplateWrapper { Type = typeof(DropdownListViewItem), WrappedTemplate = (DataTemplate)this["DropdownItem"] });
            templates.Add(new DataTemplateWrapper { Type = typeof(ActivatableListViewItem), WrappedTemplate = (DataTemplate)this["ActivatableListItem"] });
            Add("profilePropTemplates", profilePropTemplates);
        }
    }
}
