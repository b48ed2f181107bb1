/*
 * Joins the pieces of CommonResources: InitializeComponent (CommonResources.InitializeComponent.cs) builds every
 * template through a loader { parentValues, root }.LoadDataTemplate. The loaders below give the
 * pieces that lack them those two fields, and stand for the loaders that the dictionary names but
 * that stand in the pieces under other names (the template each one hands on to is named at it).
 */
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class CommonResources
    {
        // The loaders of the pieces that read parentValues and root but do not declare them.
        private sealed partial class TwoLineListItemLoader { internal object[] parentValues; internal CommonResources root; }
        private sealed partial class GroupSelectableItemLoader { internal object[] parentValues; internal CommonResources root; }
        private sealed partial class RadioItemNoImageButtonHidableLoader { internal object[] parentValues; internal CommonResources root; }
        private sealed partial class RadioItemNoImageLoader { internal object[] parentValues; internal CommonResources root; }
        private sealed partial class CutOffAngleLoader { internal object[] parentValues; internal CommonResources root; }
        private sealed partial class NTRIPServerLoader { internal object[] parentValues; internal CommonResources root; }
        private sealed partial class SmartPositionsServerLoader { internal object[] parentValues; internal CommonResources root; }
        private sealed partial class DatumTransformationEditLoader { internal object[] parentValues; internal CommonResources root; }
        private sealed partial class DeviceInformationTemplate { internal object[] parentValues; internal CommonResources root; }
        private sealed partial class GeoidSeparationTemplate { internal object[] parentValues; internal CommonResources root; }
        private sealed partial class ProgressTemplate { internal object[] parentValues; internal CommonResources root; }
        private sealed partial class FeatureServiceNameTemplate { internal object[] parentValues; internal CommonResources root; }
        private sealed partial class FilterConditionTemplate { internal object[] parentValues; internal CommonResources root; }
        private sealed partial class ToggleItemTemplate { internal object[] parentValues; internal CommonResources root; }
        private sealed partial class HierarchyTemplate
        {
            internal sealed partial class HierarchyItemTemplate { internal object[] parentValues; internal CommonResources root; }
        }

        // SensorWithImage: the device row of Resources.Common.
        private sealed partial class SensorWithImageLoader
        {
            /// <summary>
            /// Instead of building a nested template, this returns whatever
            /// root.LoadDeviceItemTemplate yields. root must be set before the call, or it throws
            /// NullReferenceException.
            /// </summary>
            internal object LoadDataTemplate() { return root.LoadDeviceItemTemplate(); }
        }

        // SeparationViewModel: the geoid separation dialog.
        private sealed partial class SeparationLoader
        {
            /// <summary>
            /// Hands both fields on to GeoidSeparationTemplate, which gets its own fields from the
            /// partial declaration above.
            /// </summary>
            internal object LoadDataTemplate() { return new GeoidSeparationTemplate { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        private sealed partial class ItemListTemplate
        {
            // The rows of the list: the data list row in a cell.
            internal sealed partial class ItemListCellTemplate
            {
                /// <summary>
                /// Wraps the data list row in a ViewCell, so the list receives a cell rather than a
                /// bare view. The cast to View throws InvalidCastException if ListItemTemplate's
                /// loader returns anything that is not a View.
                /// </summary>
                internal object LoadDataTemplate() { return new ViewCell { View = (View)new ListItemTemplate { parentValues = parentValues, root = root }.LoadDataTemplate() }; }
            }
        }

        // PageTitleUnderlined
        private sealed class PageTitleUnderlinedLoader
        {
            /// <summary>
            /// These loaders are not partial, so each declares its own field pair. Whoever creates
            /// a loader must set root before LoadDataTemplate runs, because a null root throws
            /// NullReferenceException in every loader that calls through it.
            /// </summary>
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Asks root for the underlined title template and returns the content created from it,
            /// not the template object itself.
            /// </summary>
            internal object LoadDataTemplate() { return root.CreateUnderlinedTitleTemplate().CreateContent(); }
        }

        // DialogTitle
        private sealed class DialogTitleLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Same shape as the title loader above, but built from the accent header template.
            /// </summary>
            internal object LoadDataTemplate() { return root.CreateAccentHeaderTemplate().CreateContent(); }
        }

        // SelectableListItemWithImage
        private sealed class SelectableListItemWithImageLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Builds through SelectableItemTemplate and sets only root on it.
            /// </summary>
            internal object LoadDataTemplate() { return new SelectableItemTemplate { root = root }.LoadDataTemplate(); }
        }

        // ActivatableListItem: a row with a switch.
        private sealed class ActivatableListItemLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Shares SwitchItemTemplateLoader with ListItemSwitchLoader, so both keys yield the
            /// same switch row.
            /// </summary>
            internal object LoadDataTemplate() { return new SwitchItemTemplateLoader { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        // SelectableItem
        private sealed class SelectableItemLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Like the device row, this calls a method on root instead of a nested loader.
            /// </summary>
            internal object LoadDataTemplate() { return root.LoadSelectableItemTemplate(); }
        }

        // DataListItem
        private sealed class DataListItemLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Builds the same row that ItemListCellTemplate uses, but returns it bare, without the
            /// ViewCell wrapper.
            /// </summary>
            internal object LoadDataTemplate() { return new ListItemTemplate { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        // RadioItem
        private sealed class RadioItemLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// RadioItem maps to the first radio template, and BTRadioItem below maps to the
            /// second.
            /// </summary>
            internal object LoadDataTemplate() { return new FirstRadioItemTemplate { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        // BTRadioItem
        private sealed class BTRadioItemLoader
        {
            internal object[] parentValues; internal CommonResources root;
            internal object LoadDataTemplate() { return new SecondRadioItemTemplate { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        // DropdownItem
        private sealed class DropdownItemLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Builds the dropdown template through root and returns its content.
            /// </summary>
            internal object LoadDataTemplate() { return root.CreateDropdownItemTemplate().CreateContent(); }
        }

        // CheckableGroupedItem: the grouped row of piece 16.
        private sealed class CheckableGroupedItemLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Calls LoadDataTemplate on the CommonResources instance itself rather than on a
            /// nested loader, so the result depends entirely on that method of root.
            /// </summary>
            internal object LoadDataTemplate() { return root.LoadDataTemplate(); }
        }

        // AntennaInfoViewModel
        private sealed class AntennaInfoLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// The antenna information view is built from the device information template.
            /// </summary>
            internal object LoadDataTemplate() { return new DeviceInformationTemplate { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        // QueryItem
        private sealed class QueryItemLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Query rows are built from the filter-condition template.
            /// </summary>
            internal object LoadDataTemplate() { return new FilterConditionTemplate { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        // TaskTrackerViewModel
        private sealed class TaskTrackerLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Hands both fields on to WarningMessageTemplate.
            /// </summary>
            internal object LoadDataTemplate() { return new WarningMessageTemplate { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        // ProgressDialogViewModel
        private sealed class ProgressDialogLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Hands both fields on to ProgressHeaderTemplate, not to the ProgressTemplate declared
            /// above.
            /// </summary>
            internal object LoadDataTemplate() { return new ProgressHeaderTemplate { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        // FeatureServiceValidationViewModel
        private sealed class FeatureServiceValidationLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Validation and rename below both build FeatureServiceNameTemplate, so both keys show
            /// the same view.
            /// </summary>
            internal object LoadDataTemplate() { return new FeatureServiceNameTemplate { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        // RadioBaseStationViewModel
        private sealed class RadioBaseStationLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Hands both fields on to BaseStationTemplate.
            /// </summary>
            internal object LoadDataTemplate() { return new BaseStationTemplate { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        // OccupationTimeDialogViewModel
        private sealed class OccupationTimeDialogLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// This is the one loader here whose template factory is called without root, so
            /// neither field plays any part in this call.
            /// </summary>
            internal object LoadDataTemplate() { return CreateOccupyPointTemplate().CreateContent(); }
        }

        // ArcGISOnlinePublishViewModel
        private sealed class ArcGISOnlinePublishLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Builds the publishing template through root and returns its content.
            /// </summary>
            internal object LoadDataTemplate() { return root.CreatePublishingTemplate().CreateContent(); }
        }

        // ArcGISOnlinePublishRenameViewModel
        private sealed class ArcGISOnlinePublishRenameLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Same template as FeatureServiceValidationLoader above.
            /// </summary>
            internal object LoadDataTemplate() { return new FeatureServiceNameTemplate { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        // ListItemSwitch
        private sealed class ListItemSwitchLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Same switch row as ActivatableListItemLoader.
            /// </summary>
            internal object LoadDataTemplate() { return new SwitchItemTemplateLoader { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        // NMEAListItemSwitch
        private sealed class NMEAListItemSwitchLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// NMEA switch rows use ToggleItemTemplate, not the SwitchItemTemplateLoader shared by
            /// ListItemSwitch and ActivatableListItem.
            /// </summary>
            internal object LoadDataTemplate() { return new ToggleItemTemplate { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        // ListDataExplorerViewModel
        private sealed class ListDataExplorerLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Builds ItemListTemplate, the class that also holds ItemListCellTemplate above.
            /// </summary>
            internal object LoadDataTemplate() { return new ItemListTemplate { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        // CoordinateSystemInfoViewModel
        private sealed class CoordinateSystemInfoLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Coordinate system information is built from ErrorInfoTemplate.
            /// </summary>
            internal object LoadDataTemplate() { return new ErrorInfoTemplate { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        // TwoLineListViewItem
        private sealed class TwoLineListViewItemLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Forms a two-step chain: this loader hands on to TwoLineListItemLoader, whose fields
            /// come from the partial declaration above.
            /// </summary>
            internal object LoadDataTemplate() { return new TwoLineListItemLoader { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }

        // RTKAutoConnectItem
        private sealed class RTKAutoConnectItemLoader
        {
            internal object[] parentValues; internal CommonResources root;
            /// <summary>
            /// Hands both fields on to AutoConnectItemTemplate.
            /// </summary>
            internal object LoadDataTemplate() { return new AutoConnectItemTemplate { parentValues = parentValues, root = root }.LoadDataTemplate(); }
        }
    }
}
