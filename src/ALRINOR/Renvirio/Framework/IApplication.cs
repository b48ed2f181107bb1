using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Framework
{
	/// <summary>
	/// IApplication interface of Renvirio Field GIS
	/// </summary>
	[ComVisible(false)]
    public interface IApplication
    {
        IGNSSAntennaFile GetAntennaFile();

        ISystemSettings SystemSettings { get; }

        ProductType Product { get; }

        bool FileExists(string path);

        bool IsNetworkAvailable();
    }
}
