#pragma warning disable 1591

namespace ALRINOR.Renvirio.SurveyDevices
{
	/// <summary>
	///  Contains all resources
	/// </summary>
	public partial class Resource
	{
		public partial class Style
		{
			
			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
