using System;
using System.Security;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
	//
	// COM wrapper for interface '_IPolycurve' with CLSID {3E11D8A2-C226-434B-9983-FCC9CA8F4874}
	//
	[Guid("3E11D8A2-C226-434B-9983-FCC9CA8F4874")]
	public class _IPolycurve : _ICurve
	{
	};
}
