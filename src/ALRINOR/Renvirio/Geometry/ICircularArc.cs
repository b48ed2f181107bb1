using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
    /// <summary>
    /// The circular arc.
    /// </summary>
    [GuidAttribute("F348FA4E-FC7B-4655-992C-2059439ABB85")]
    public class ICircularArc : _ISegment
    {
        [DllImport("Geometry")]
        static private extern System.Int32 ICircularArc_putref_CenterPoint(System.IntPtr ipI, System.IntPtr ipPt);
        [DllImport("Geometry")]
        static private extern System.Int32 ICircularArc_get_CenterPoint(System.IntPtr ipI, out System.IntPtr ipPt);
        [DllImport("Geometry")]
        static private extern System.Int32 ICircularArc_put_CenterAngle(System.IntPtr ipI, System.Double dAngle);
        [DllImport("Geometry")]
        static private extern System.Int32 ICircularArc_get_CenterAngle(System.IntPtr ipI, out System.Double dAngle);
        [DllImport("Geometry")]
        static private extern System.Int32 ICircularArc_put_Radius(System.IntPtr ipI, System.Double dRadius);
        [DllImport("Geometry")]
        static private extern System.Int32 ICircularArc_get_Radius(System.IntPtr ipI, out System.Double dRadius);
        [DllImport("Geometry")]
        static private extern System.Int32 ICircularArc_get_ChordHeight(System.IntPtr ipI, out System.Double dChord);
        [DllImport("Geometry")]
        static private extern System.Int32 ICircularArc_put_Clockwise(System.IntPtr ipI, System.Boolean bClockwise);
        [DllImport("Geometry")]
        static private extern System.Int32 ICircularArc_IsClockwise(System.IntPtr ipI, out System.Boolean bClockwise);
        [DllImport("Geometry")]
        static private extern System.Int32 ICircularArc_ComputeIntermediatePoints(System.IntPtr ipI, System.Double dDistance, System.Boolean vbAsRatio, out System.IntPtr ipIntermediatePts);

		/// <summary>
		/// Specifies the circular arc's center point.
		/// </summary>
        public IPoint CenterPoint
        {
            set { base.SetProperty<IPoint>(new dlgSetInterfaceProperty(ICircularArc_putref_CenterPoint), value == null ? System.IntPtr.Zero : value.m_ip); }
            get { return base.GetProperty<IPoint>(new dlgGetInterfaceProperty(ICircularArc_get_CenterPoint)); }
        }

		/// <summary>
		/// Specifies the circular arc's center angle in radians.
		/// </summary>
        public Double CenterAngle
        {
            get { return base.GetProperty(new dlgGetDoubleProperty(ICircularArc_get_CenterAngle)); }
            set { base.SetProperty(new dlgSetDoubleProperty(ICircularArc_put_CenterAngle), value); }
        }

		/// <summary>
		/// Specifies the circular arc's radius in meters.
		/// </summary>
        public Double Radius
        {
            get { return base.GetProperty(new dlgGetDoubleProperty(ICircularArc_get_Radius)); }
            set { base.SetProperty(new dlgSetDoubleProperty(ICircularArc_put_Radius), value); }
        }

		/// <summary>
		/// Gets the circular arc's chord height.
		/// </summary>
        public Double ChordHeight
        {
            get { return base.GetProperty(new dlgGetDoubleProperty(ICircularArc_get_ChordHeight)); }
        }

		/// <summary>
		/// Set clockwise to true to specify a clockwise circular arc. Set clockwise to false to specify a counterclockwise direction.
		/// </summary>
        public Boolean Clockwise
        {
            set { base.SetProperty(new dlgSetBoolProperty(ICircularArc_put_Clockwise), value); }
        }

		/// <summary>
		/// Returns a Boolean indicating if the circular arc is clockwise.
		/// </summary>
        public Boolean IsClockwise()
        {
            Boolean bClockwise;
            System.Int32 hr = ICircularArc_IsClockwise(m_ip, out bClockwise);
            if (hr < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);

            return bClockwise;
        }

		/// <summary>
		/// Computes and returns a collection of points between the start and the end of a circular arc.
		/// </summary>
        public IPointCollection ConputeIntermediatePoints(Double dDistance, Boolean bAsRatio)
        {
            System.Int32 i;
            System.IntPtr ip;

            i = ICircularArc_ComputeIntermediatePoints(m_ip, dDistance, bAsRatio, out ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);

            IPointCollection Pts;
            Pts = GetInstance<IPointCollection>(ip, false);

            return Pts;
        }

        /// <summary>
        /// Converts an IClone to a ICircularArc.
        /// </summary>
        static public explicit operator ICircularArc(IClone i) { return (i == null) ? null : i.QueryInterface<ICircularArc>(); }

        /// <summary>
        ///  Converts a ICircularArc to an IClone.
        /// </summary>
        static public explicit operator IClone(ICircularArc i) { return (i == null) ? null : i.QueryInterface<IClone>(); }

        /// <summary>
        /// Converts an IGeometry to a ICircularArc.
        /// </summary>
        static public explicit operator ICircularArc(IGeometry i) { return (i == null) ? null : i.QueryInterface<ICircularArc>(); }

        /// <summary>
        /// Converts an ICurve to a ICircularArc.
        /// </summary>
        static public explicit operator ICircularArc(ICurve i) { return (i == null) ? null : i.QueryInterface<ICircularArc>(); }

        /// <summary>
        /// Converts an ISegment to a ICircularArc.
        /// </summary>
        static public explicit operator ICircularArc(ISegment i) { return (i == null) ? null : i.QueryInterface<ICircularArc>(); }

        /// <summary>
        /// Converts an ITransform to a ICircularArc.
        /// </summary>
        static public explicit operator ICircularArc(ITransform i) { return (i == null) ? null : i.QueryInterface<ICircularArc>(); }

        /// <summary>
        /// Converts an ITopologicalOperator to a ICircularArc.
        /// </summary>
        static public explicit operator ICircularArc(ITopologicalOperator i) { return (i == null) ? null : i.QueryInterface<ICircularArc>(); }

        /// <summary>
        /// Converts an ICircularArc to a ITopologicalOperator.
        /// </summary>
        static public explicit operator ITopologicalOperator(ICircularArc i) { return (i == null) ? null : i.QueryInterface<ITopologicalOperator>(); }
    }
}
