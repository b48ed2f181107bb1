namespace ALRINOR.Renvirio.UIControls
{
	// Resource ids of the drawables of TabHostControl (its arrows and strip background), as the
	// Android build generates them for the resources of the app.
	public partial class Resource
	{
		public partial class Drawable
		{
			public const int arrow_left = 0x7f020000;
			public const int arrow_right = 0x7f020001;
			public const int tabhost_background = 0x7f020002;
		}
	}
}
