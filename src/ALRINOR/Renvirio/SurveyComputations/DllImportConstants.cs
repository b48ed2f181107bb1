namespace ALRINOR.Renvirio.SurveyComputations
{
	/// <summary>
	/// These are the names of the dlls that will be imported
	/// </summary>
	public static class DllImportConstants 
	{
		public const string dllFileName = "SurveyComputations";
	}
}
