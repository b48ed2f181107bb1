// The Android resource ids of ALRINOR.Renvirio.AppCore (the class Xamarin.Android generates from the library's Resources folder),
// one per name the code uses and per layout file in that Resources folder (the other layout, drawable and style files are not in the repo).
#pragma warning disable 1591

namespace ALRINOR.Renvirio.AppCore
{
	public partial class Resource
	{
		public partial class Drawable
		{
			public const int action_add_dark = 0x7f020000;
			public const int action_delete_dark = 0x7f020001;
			public const int addcontent_dark = 0x7f020002;
			public const int folder_general = 0x7f020003;
			public const int ic_licensing_light = 0x7f020004;
			public const int ic_menu_back = 0x7f020005;
			public const int ok_b = 0x7f020006;
			public const int renvirio_white_small = 0x7f020007;
		}
		public partial class Id
		{
			public const int Home = 0x7f0b0000;
			public const int datePicker = 0x7f0b0001;
			public const int errorMark = 0x7f0b0002;
			public const int ibtnAdd = 0x7f0b0003;
			public const int ibtnRemove = 0x7f0b0004;
			public const int ivSymbol = 0x7f0b0005;
			public const int latitudeDirection = 0x7f0b0006;
			public const int longitudeDirection = 0x7f0b0007;
			public const int lvDataSources = 0x7f0b0008;
			public const int lvFeatures = 0x7f0b0009;
			public const int rlDialogButtonHolder = 0x7f0b000a;
			public const int textToValidate = 0x7f0b000b;
			public const int timePicker = 0x7f0b000c;
			public const int tvName = 0x7f0b000d;
			public const int validationMessage = 0x7f0b000e;
			public const int webbrowser = 0x7f0b000f;
		}
		public partial class Layout
		{
			public const int confirmation_dialog = 0x7f030000;
			public const int datalist_view = 0x7f030001;
			public const int datepicker_dialog = 0x7f030002;
			public const int enter_coordinates_dialog = 0x7f030003;
			public const int entertext = 0x7f030004;
			public const int internet_connection_error_view = 0x7f030005;
			public const int license_key_edit = 0x7f030006;
			public const int license_request = 0x7f030007;
			public const int limits_dialog = 0x7f030008;
			public const int ok_cancel_button = 0x7f030009;
			public const int placement_dialog = 0x7f03000a;
			public const int progress_indicator_dialog = 0x7f03000b;
			public const int project_backup_dialog = 0x7f03000c;
			public const int selection_dialog_item = 0x7f030016;
			public const int selection_dialog_view = 0x7f03000d;
			public const int streaming_dialog = 0x7f03000e;
			public const int tagview = 0x7f03000f;
			public const int tagview_item = 0x7f030010;
			public const int timepicker_dialog = 0x7f030011;
			public const int update_features_dialog = 0x7f030012;
			public const int validatable_edittext = 0x7f030013;
			public const int validatable_edittext_decimal = 0x7f030014;
			public const int web_browser_view = 0x7f030015;
		}
		public partial class Style
		{
			public const int RenvirioTheme = 0x7f0c0000;
			public const int RenvirioTheme_Dialog = 0x7f0c0001;
			public const int RenvirioTheme_ViewModelPopup = 0x7f0c0002;
		}
	}
}
#pragma warning restore 1591
