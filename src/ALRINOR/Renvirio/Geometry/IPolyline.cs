using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
    /// <summary>
    /// The polyline.
    /// </summary>
    [GuidAttribute("34D01E74-B9F2-4F1A-91C9-45B659578389")]
    public class IPolyline : _IPolycurve
    {
        [DllImport("Geometry")]
        static private extern System.Int32 IPolyline_Close(System.IntPtr ipI);
        [DllImport("Geometry")]
        static private extern System.Int32 IPolyline_IsClosed(System.IntPtr ipI, out System.Boolean bClosed);

        /// <summary>
        /// Closes the polyline path(s) by connecting the last point to the start of each path.
        /// </summary>
        public void Close()
        {
            System.Int32 i;

            i = IPolyline_Close(m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Returns a Boolean indicating if the polyline forms a closed path or is empty.
		/// </summary>
        public System.Boolean IsClosed()
        {
            System.Int32 i;
            System.Boolean bClosed = false;

            i = IPolyline_IsClosed(m_ip, out bClosed);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);

            return bClosed;
        }


		/// <summary>
        /// Converts a IPolyline to a IClone.
        /// </summary>
        static public explicit operator IClone(IPolyline i) { return (i == null) ? null : i.QueryInterface<IClone>(); }

        /// <summary>
        /// Converts a IClone to a IPolyline.
        /// </summary>
        static public explicit operator IPolyline(IClone i) { return (i == null) ? null : i.QueryInterface<IPolyline>(); }

        /// <summary>
        /// Converts a IGeometry to a IPolyline.
        /// </summary>
        static public explicit operator IPolyline(IGeometry i) { return (i == null) ? null : i.QueryInterface<IPolyline>(); }

        /// <summary>
        /// Converts a ICurve to a IPolyline.
        /// </summary>
        static public explicit operator IPolyline(ICurve i) { return (i == null) ? null : i.QueryInterface<IPolyline>(); }

        /// <summary>
        /// Converts a IPolycurve to a IPolyline.
        /// </summary>
        static public explicit operator IPolyline(IPolycurve i) { return (i == null) ? null : i.QueryInterface<IPolyline>(); }

        /// <summary>
        /// Converts a IPointCollection to a IPolyline.
        /// </summary>
        static public explicit operator IPolyline(IPointCollection i) { return (i == null) ? null : i.QueryInterface<IPolyline>(); }

        /// <summary>
        /// Converts a ISegmentCollection to a IPolyline.
        /// </summary>
        static public explicit operator IPolyline(ISegmentCollection i) { return (i == null) ? null : i.QueryInterface<IPolyline>(); }

        /// <summary>
        /// Converts a IRelationalOperator to a IPolyline.
        /// </summary>
        static public explicit operator IPolyline(IRelationalOperator i) { return (i == null) ? null : i.QueryInterface<IPolyline>(); }

        /// <summary>
        /// Converts a ITransform to a IPolyline.
        /// </summary>
        static public explicit operator IPolyline(ITransform i) { return (i == null) ? null : i.QueryInterface<IPolyline>(); }
    }
}
