#pragma warning disable 1591

namespace ALRINOR.Renvirio.SurveyEngines
{
	/// <summary>
	///  Android resource ids of the survey engine views and notifications (one distinct id each).
	/// </summary>
	public partial class Resource
	{
		public partial class Drawable
		{
			public const int IcMenuAdd = 0x7f020000;
			public const int IcMenuDelete = 0x7f020001;
			public const int addcontent_dark = 0x7f020002;
			public const int disto_s910_and_renvirio20_in_holder = 0x7f020003;
			public const int disto_s910_on_map_green_handSized = 0x7f020004;
			public const int disto_s910_on_map_red_hand = 0x7f020005;
			public const int disto_s910_on_map_red_handSized = 0x7f020006;
			public const int gnss_rtk_dialup = 0x7f020007;
			public const int gnss_rtk_internet = 0x7f020008;
			public const int gnss_rtk_radio = 0x7f020009;
			public const int gnss_rtk_sbas = 0x7f02000a;
			public const int gnss_solution_type_code_black = 0x7f02000b;
			public const int gnss_solution_type_code_s = 0x7f02000c;
			public const int gnss_solution_type_code_white = 0x7f02000d;
			public const int gnss_solution_type_navigated_black = 0x7f02000e;
			public const int gnss_solution_type_navigated_s = 0x7f02000f;
			public const int gnss_solution_type_navigated_white = 0x7f020010;
			public const int gnss_solution_type_nopos_black = 0x7f020011;
			public const int gnss_solution_type_nopos_s = 0x7f020012;
			public const int gnss_solution_type_phase_black = 0x7f020013;
			public const int gnss_solution_type_phase_s = 0x7f020014;
			public const int gnss_solution_type_phase_white = 0x7f020015;
			public const int ic_globe_light = 0x7f020016;
			public const int ic_licensing_light = 0x7f020017;
			public const int renvirio_white_small = 0x7f020018;
			public const int rtk_beacon = 0x7f020019;
			public const int rtk_internet = 0x7f02001a;
			public const int rtk_radio = 0x7f02001b;
			public const int rtk_sbas = 0x7f02001c;
			public const int status_external_antenna = 0x7f02001d;
			public const int status_external_antenna_flex100_Handheld = 0x7f02001e;
			public const int status_external_antenna_flex100_Pole = 0x7f02001f;
			public const int status_external_antenna_flex100_Upright = 0x7f020020;
			public const int status_external_antenna_gs18 = 0x7f020021;
			public const int status_external_renvirio20 = 0x7f020022;
			public const int status_internal_antenna_renvirio20 = 0x7f020023;

			private Drawable()
			{
			}
		}
		public partial class Id
		{
			public const int btnRTK = 0x7f040000;
			public const int btnRTK2 = 0x7f040001;
			public const int btnSettings = 0x7f040002;
			public const int editOffsetHeight = 0x7f040003;
			public const int editOffsetRight = 0x7f040004;
			public const int ivAccuracy = 0x7f040005;
			public const int ivActiveAntenna = 0x7f040006;
			public const int ivConnImg = 0x7f040007;
			public const int ivRTKConnectionType = 0x7f040008;
			public const int ivSatellites = 0x7f040009;
			public const int ivSolutionType = 0x7f04000a;
			public const int rlDialogButtonHolder = 0x7f04000b;
			public const int tvAccuracy = 0x7f04000c;
			public const int tvSatCount = 0x7f04000d;

			private Id()
			{
			}
		}
		public partial class Layout
		{
			public const int antenna_settings_view = 0x7f030000;
			public const int compass_calibration_view = 0x7f030001;
			public const int coordinate_system_info = 0x7f030002;
			public const int coordinate_system_selection = 0x7f030003;
			public const int dc_pole_measure_height = 0x7f030004;
			public const int generic_settings_view = 0x7f030005;
			public const int geoid_selection = 0x7f030006;
			public const int location_service_notification = 0x7f030007;
			public const int measurement_device_capabilities = 0x7f030008;
			public const int measurement_device_position_offsets = 0x7f030009;
			public const int measurement_value_definiton = 0x7f03000a;
			public const int multiple_selection_dialog_view = 0x7f03000b;
			public const int nmea_settings_view = 0x7f03000c;
			public const int ok_button = 0x7f03000d;
			public const int ok_cancel_button = 0x7f03000e;
			public const int sensor_search_view = 0x7f03000f;
			public const int single_selection_dialog_view = 0x7f030010;
			public const int spatial_reference = 0x7f030011;
			public const int survey_statusbar = 0x7f030012;

			private Layout()
			{
			}
		}
	}
}
#pragma warning restore 1591
