using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
    /// <summary>
    /// The segment collection.
    /// </summary>
    [GuidAttribute("51C2EE13-34B3-4B0E-A628-B1446088114A")]
    public class ISegmentCollection : ComObject<ISegmentCollection>
    {
        [DllImport("Geometry")]
        static private extern System.Int32 ISegmentCollection_get_NumSegments(System.IntPtr ipI, out System.Int32 nNumSegments);
        [DllImport("Geometry")]
        static private extern System.Int32 ISegmentCollection_get_Segment(System.IntPtr ipI, System.Int32 nIndex, out System.IntPtr ipSegment);
        [DllImport("Geometry")]
        static private extern System.Int32 ISegmentCollection_AddSegment(System.IntPtr ipI, System.IntPtr ipSegment);
        [DllImport("Geometry")]
        static private extern System.Int32 ISegmentCollection_AddSegments(System.IntPtr ipI, System.IntPtr ipSegments);
        [DllImport("Geometry")]
        static private extern System.Int32 ISegmentCollection_InsertSegment(System.IntPtr ipI, System.Int32 nIndex, System.IntPtr ipSegment);
        [DllImport("Geometry")]
        static private extern System.Int32 ISegmentCollection_InsertSegments(System.IntPtr ipI, System.Int32 nIndex, System.IntPtr ipSegments);
        [DllImport("Geometry")]
        static private extern System.Int32 ISegmentCollection_UpdateSegment(System.IntPtr ipI, System.Int32 nIndex, System.IntPtr ipSegment);
        [DllImport("Geometry")]
        static private extern System.Int32 ISegmentCollection_UpdateSegments(System.IntPtr ipI, System.Int32 nIndex, System.IntPtr ipSegments);
        [DllImport("Geometry")]
        static private extern System.Int32 ISegmentCollection_RemoveSegment(System.IntPtr ipI, System.Int32 nIndex, out System.IntPtr ipSegment);
        [DllImport("Geometry")]
        static private extern System.Int32 ISegmentCollection_RemoveSegments(System.IntPtr ipI, System.Int32 nIndex, System.Int32 nCount);

		/// <summary>
		/// Gets a count of the number of segments in the collection.
		/// </summary>
        public System.Int32 NumSegments
        {
            get { return base.GetProperty(new dlgGetIntProperty(ISegmentCollection_get_NumSegments)); }
        }


		/// <summary>
		/// Returns the segment at the specified index.
		/// </summary>
        public ISegment get_Segment(System.Int32 nIndex)
        {
            System.Int32 i;
            System.IntPtr ip;


            i = ISegmentCollection_get_Segment(m_ip, nIndex, out ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);

            ISegment Seg;
            Seg = GetInstance<ISegment>(ip, false);

            return Seg;
        }

		/// <summary>
		/// Adds a single segment at end of the collection.
		/// </summary>
        public void AddSegment(ISegment Seg)
        {
			System.Int32 i;


            i = ISegmentCollection_AddSegment(m_ip, Seg.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Adds a set of segments at end of the collection.
		/// </summary>
        public void AddSegments(ISegmentCollection Segs)
        {
            System.Int32 i;

            i = ISegmentCollection_AddSegments(m_ip, Segs.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Inserts a single segment at the specified index.
		/// </summary>
        public void InsertSegment(System.Int32 nIndex, ISegment Seg)
        {
            System.Int32 i;


            i = ISegmentCollection_InsertSegment(m_ip, nIndex, Seg.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Inserts a set of segments starting at the specified index.
		/// </summary>
        public void InsertSegments(System.Int32 nIndex, ISegmentCollection Segs)
        {
            System.Int32 i;

            i = ISegmentCollection_InsertSegments(m_ip, nIndex, Segs.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Replaces the segment at the specified index with a new segment.
		/// </summary>
        public void UpdateSegment(System.Int32 nIndex, ISegment Seg)
        {
            System.Int32 i;


            i = ISegmentCollection_UpdateSegment(m_ip, nIndex, Seg.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Replaces a set of segments starting at the specified index.
		/// </summary>
        public void UpdateSegments(System.Int32 nIndex, ISegmentCollection Segs)
        {
            System.Int32 i;

            i = ISegmentCollection_UpdateSegments(m_ip, nIndex, Segs.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Removes the segment at the specified index.
		/// </summary>
        public void RemoveSegment(System.Int32 nIndex, out ISegment Seg)
        {
            System.Int32 i;
            System.IntPtr ip;


            i = ISegmentCollection_RemoveSegment(m_ip, nIndex, out ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);

            Seg = GetInstance<ISegment>(ip, false);
        }

		/// <summary>
		/// Removes a set of segments starting at the specified index.
		/// </summary>
        public void RemoveSegments(System.Int32 nIndex, System.Int32 nCount)
        {
            System.Int32 i;

            i = ISegmentCollection_RemoveSegments(m_ip, nIndex, nCount);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }


        /// <summary>
        /// Converts a IGeometry to a ISegmentCollection.
        /// </summary>
        static public explicit operator ISegmentCollection(IGeometry i) { return (i == null) ? null : i.QueryInterface<ISegmentCollection>(); }

        /// <summary>
        /// Converts a IPolyline to a ISegmentCollection.
        /// </summary>
        static public explicit operator ISegmentCollection(IPolyline i) { return (i == null) ? null : i.QueryInterface<ISegmentCollection>(); }

		/// <summary>
        /// Converts a IPolygon to a ISegmentCollection.
        /// </summary>
        static public explicit operator ISegmentCollection(IPolygon i) { return (i == null) ? null : i.QueryInterface<ISegmentCollection>(); }                 
    }
}
