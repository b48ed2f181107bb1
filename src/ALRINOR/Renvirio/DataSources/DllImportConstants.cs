namespace ALRINOR.Renvirio.DataSources
{
	/// <summary>
	/// Name of the native library the data source objects are created from.
	/// </summary>
	public static class DllImportConstants
	{
		public const string dllFileName = "DataSources";
	}
}
