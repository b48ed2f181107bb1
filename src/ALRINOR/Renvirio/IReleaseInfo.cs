using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
	/// <summary>
	/// Information about a software release
	/// </summary>
	[ComVisible(true)]
	[Guid("6AB471A7-B27D-4992-B582-BB1047B1F14D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IReleaseInfo
	{
		/// <summary>
		/// Software version number
		/// </summary>
		string Version { get; }

		/// <summary>
		/// The product of the release
		/// </summary>
		ProductType ProductType { get; }

		/// <summary>
		/// Software release date
		/// </summary>
		DateTime SoftwareReleaseDate { get; }

		/// <summary>
		/// Software Maintenance date
		/// </summary>
		DateTime SoftwareMaintenanceDate { get; }

	};

}
