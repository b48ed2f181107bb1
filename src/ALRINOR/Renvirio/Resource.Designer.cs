namespace ALRINOR.Renvirio
{
	// Resource ids of the point symbol drawables that RenvirioUtil maps by file name, as the Android
	// build generates them for the resources of the app.
	public partial class Resource
	{
		public partial class Drawable
		{
			public const int ptsym_target = 0x7f020000;
			public const int ptsym_rombo = 0x7f020001;
			public const int ptsym_square = 0x7f020002;
			public const int ptsym_triangle = 0x7f020003;
			public const int ptsym_plus = 0x7f020004;
			public const int ptsym_plus_dot = 0x7f020005;
			public const int ptsym_cross = 0x7f020006;
			public const int autocad_sym2_plus = 0x7f020007;
			public const int autocad_sym3_cross = 0x7f020008;
			public const int autocad_sym4_pin = 0x7f020009;
			public const int autocad_sym32_dot_circle = 0x7f02000a;
			public const int autocad_sym33_circle = 0x7f02000b;
			public const int autocad_sym34_plus_circle = 0x7f02000c;
			public const int autocad_sym35_cross_circle = 0x7f02000d;
			public const int autocad_sym36_pin_circle = 0x7f02000e;
			public const int autocad_sym64_dot_square = 0x7f02000f;
			public const int autocad_sym65_square = 0x7f020010;
			public const int autocad_sym66_plus_square = 0x7f020011;
			public const int autocad_sym67_cross_square = 0x7f020012;
			public const int autocad_sym68_pin_square = 0x7f020013;
			public const int autocad_sym96_dot_circle_square = 0x7f020014;
			public const int autocad_sym97_circle_square = 0x7f020015;
			public const int autocad_sym98_plus_circle_square = 0x7f020016;
			public const int autocad_sym99_cross_circle_square = 0x7f020017;
			public const int autocad_sym100_pin_circle_square = 0x7f020018;
		}
	}
}
