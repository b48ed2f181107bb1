using System;
using System.Diagnostics.CodeAnalysis;
using ALRINOR.Renvirio;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Geometry
{
    #region Class IPolygon
    [Guid("3C40B071-F2BE-4B02-90F3-86AD89A3BBF6")]
    public class IPolygon
        : _IPolycurve
    {
        #region Casting methods

        /// <summary>
        /// Explicit cast from <see cref="IPolygon" /> to <see cref="IClone" />.
        /// </summary>
	    public static explicit operator IClone( IPolygon i )
        {
            return ( i != null ) ? i.QueryInterface<IClone>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IClone" /> to <see cref="IPolygon" />.
        /// </summary>
	    public static explicit operator IPolygon( IClone i )
        {
            return ( i != null ) ? i.QueryInterface<IPolygon>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IGeometry" /> to <see cref="IPolygon" />.
        /// </summary>
        public static explicit operator IPolygon( IGeometry i )
        {
            return ( i != null ) ? i.QueryInterface<IPolygon>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="ICurve" /> to <see cref="IPolygon" />.
        /// </summary>
        public static explicit operator IPolygon( ICurve i )
        {
            return ( i != null ) ? i.QueryInterface<IPolygon>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPolycurve" /> to <see cref="IPolygon" />.
        /// </summary>
        public static explicit operator IPolygon( IPolycurve i )
        {
            return ( i != null ) ? i.QueryInterface<IPolygon>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPointCollection" /> to <see cref="IPolygon" />.
        /// </summary>
        public static explicit operator IPolygon( IPointCollection i )
        {
            return ( i != null ) ? i.QueryInterface<IPolygon>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="ISegmentCollection" /> to <see cref="IPolygon" />.
        /// </summary>
        public static explicit operator IPolygon( ISegmentCollection i )
        {
            return ( i != null ) ? i.QueryInterface<IPolygon>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IRelationalOperator" /> to <see cref="IPolygon" />.
        /// </summary>
        public static explicit operator IPolygon( IRelationalOperator i )
        {
            return ( i != null ) ? i.QueryInterface<IPolygon>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="ITransform" /> to <see cref="IPolygon" />.
        /// </summary>
        public static explicit operator IPolygon( ITransform i )
        {
            return ( i != null ) ? i.QueryInterface<IPolygon>() : null;
        }

        #endregion

    }

    #endregion
}
