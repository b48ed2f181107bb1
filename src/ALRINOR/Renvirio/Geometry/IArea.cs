using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
    /// <summary>
    /// The area.
    /// </summary>
    [GuidAttribute("1DD7D063-C079-4C5E-8804-5788FD3B79BC")]
    public class IArea : ComObject<IArea>
    {
        [DllImport("Geometry")]
        static private extern System.Int32 IArea_get_Area(System.IntPtr ipI, out System.Double dArea);


		/// <summary>
		/// Gets the area.
		/// </summary>
        public System.Double Area
        {
			get { return base.GetProperty(new dlgGetDoubleProperty(IArea_get_Area)); }
        }
               

        /// <summary>
        /// Converts a IPolygon to a IArea.
        /// </summary>
        static public explicit operator IArea(IPolygon i) { return (i == null) ? null : i.QueryInterface<IArea>(); }

         /// <summary>
        /// Converts a IPointCollection to a IArea.
        /// </summary>
        static public explicit operator IArea(IPointCollection i) { return (i == null) ? null : i.QueryInterface<IArea>(); }

         /// <summary>
        /// Converts a ISegmentCollection to a IArea.
        /// </summary>
        static public explicit operator IArea(ISegmentCollection i) { return (i == null) ? null : i.QueryInterface<IArea>(); }

        /// <summary>
        /// Converts a IArea to a IPolygon.
        /// </summary>
        static public explicit operator IPolygon(IArea i) { return (i == null) ? null : i.QueryInterface<IPolygon>(); }

        /// <summary>
        /// Converts a IArea to a IPointCollection.
        /// </summary>
        static public explicit operator IPointCollection(IArea i) { return (i == null) ? null : i.QueryInterface<IPointCollection>(); }

        /// <summary>
        ///  Converts a IArea to a ISegmentCollection.
        /// </summary>
        static public explicit operator ISegmentCollection(IArea i) { return (i == null) ? null : i.QueryInterface<ISegmentCollection>(); }    
    }
}
