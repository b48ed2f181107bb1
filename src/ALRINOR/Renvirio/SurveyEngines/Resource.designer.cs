#pragma warning disable 1591

namespace ALRINOR.Renvirio.SurveyEngines
{
	/// <summary>
	///  Android resource ids of the survey engine views and notifications (one distinct id each,
	///  after the ids of the app's other resource classes).
	/// </summary>
	public partial class Resource
	{
		public partial class Drawable
		{
			public const int addcontent_dark = 0x7f020100;
			public const int disto_s910_and_renvirio20_in_holder = 0x7f020101;
			public const int disto_s910_on_map_green_handSized = 0x7f020102;
			public const int disto_s910_on_map_red_hand = 0x7f020103;
			public const int disto_s910_on_map_red_handSized = 0x7f020104;
			public const int gnss_rtk_dialup = 0x7f020105;
			public const int gnss_rtk_internet = 0x7f020106;
			public const int gnss_rtk_radio = 0x7f020107;
			public const int gnss_rtk_sbas = 0x7f020108;
			public const int gnss_solution_type_code_black = 0x7f020109;
			public const int gnss_solution_type_code_s = 0x7f02010a;
			public const int gnss_solution_type_code_white = 0x7f02010b;
			public const int gnss_solution_type_navigated_black = 0x7f02010c;
			public const int gnss_solution_type_navigated_s = 0x7f02010d;
			public const int gnss_solution_type_navigated_white = 0x7f02010e;
			public const int gnss_solution_type_nopos_black = 0x7f02010f;
			public const int gnss_solution_type_nopos_s = 0x7f020110;
			public const int gnss_solution_type_phase_black = 0x7f020111;
			public const int gnss_solution_type_phase_s = 0x7f020112;
			public const int gnss_solution_type_phase_white = 0x7f020113;
			public const int ic_globe_light = 0x7f020114;
			public const int ic_licensing_light = 0x7f020115;
			public const int renvirio_white_small = 0x7f020116;
			public const int rtk_beacon = 0x7f020117;
			public const int rtk_internet = 0x7f020118;
			public const int rtk_radio = 0x7f020119;
			public const int rtk_sbas = 0x7f02011a;
			public const int status_external_antenna = 0x7f02011b;
			public const int status_external_antenna_flex100_Handheld = 0x7f02011c;
			public const int status_external_antenna_flex100_Pole = 0x7f02011d;
			public const int status_external_antenna_flex100_Upright = 0x7f02011e;
			public const int status_external_antenna_gs18 = 0x7f02011f;
			public const int status_external_renvirio20 = 0x7f020120;
			public const int status_internal_antenna_renvirio20 = 0x7f020121;

			private Drawable()
			{
			}
		}
		public partial class Id
		{
			public const int btnRTK = 0x7f040100;
			public const int btnRTK2 = 0x7f040101;
			public const int btnSettings = 0x7f040102;
			public const int editOffsetHeight = 0x7f040103;
			public const int editOffsetRight = 0x7f040104;
			public const int ivAccuracy = 0x7f040105;
			public const int ivActiveAntenna = 0x7f040106;
			public const int ivConnImg = 0x7f040107;
			public const int ivRTKConnectionType = 0x7f040108;
			public const int ivSatellites = 0x7f040109;
			public const int ivSolutionType = 0x7f04010a;
			public const int rlDialogButtonHolder = 0x7f04010b;
			public const int tvAccuracy = 0x7f04010c;
			public const int tvSatCount = 0x7f04010d;

			private Id()
			{
			}
		}
		public partial class Layout
		{
			public const int antenna_settings_view = 0x7f030100;
			public const int compass_calibration_view = 0x7f030101;
			public const int coordinate_system_info = 0x7f030102;
			public const int coordinate_system_selection = 0x7f030103;
			public const int dc_pole_measure_height = 0x7f030104;
			public const int generic_settings_view = 0x7f030105;
			public const int geoid_selection = 0x7f030106;
			public const int location_service_notification = 0x7f030107;
			public const int measurement_device_capabilities = 0x7f030108;
			public const int measurement_device_position_offsets = 0x7f030109;
			public const int measurement_value_definiton = 0x7f03010a;
			public const int multiple_selection_dialog_view = 0x7f03010b;
			public const int nmea_settings_view = 0x7f03010c;
			public const int ok_button = 0x7f03010d;
			public const int ok_cancel_button = 0x7f03010e;
			public const int sensor_search_view = 0x7f03010f;
			public const int single_selection_dialog_view = 0x7f030110;
			public const int spatial_reference = 0x7f030111;
			public const int survey_statusbar = 0x7f030112;

			private Layout()
			{
			}
		}
	}
}
#pragma warning restore 1591
