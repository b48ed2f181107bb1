/*
 * Base wrapper adding, on top of _ICurve, the direction of a segment at its start and at its end
 * point. Each is read through a read-only property and one native getter.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
	//
	// COM wrapper for interface '_ISegment' with CLSID {19149C88-ACCD-4B15-9C07-6B9C6ADEA41F}
	//
	[Guid("19149C88-ACCD-4B15-9C07-6B9C6ADEA41F")]
	public class _ISegment : _ICurve
	{
		//
		// PInvoke's for methods and properties
		//

		[DllImport("Geometry")]
		static extern int ISegment_get_DirectionAtStartPoint(IntPtr ipI, out double dDirection);

		[DllImport("Geometry")]
		static extern int ISegment_get_DirectionAtEndPoint(IntPtr ipI, out double dDirection);

		/// <summary>
		/// Both directions are read-only doubles; the start and end values come from separate
		/// native calls.
		/// </summary>
		public double DirectionAtStartPoint
		{ get { return GetProperty(ISegment_get_DirectionAtStartPoint); } }

		public double DirectionAtEndPoint
		{ get { return GetProperty(ISegment_get_DirectionAtEndPoint); } }

	};
}
