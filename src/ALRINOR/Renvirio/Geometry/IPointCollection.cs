using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
    /// <summary>
    /// The point collection.
    /// </summary>
    [GuidAttribute("7D5F476D-C8C8-4F0A-AC7F-24F974519CCB")]
    public class IPointCollection : ComObject<IPointCollection>
    {
        [DllImport("Geometry")]
        static private extern System.Int32 IPointCollection_get_NumPoints(System.IntPtr ipI, out System.Int32 nNumPts);
        [DllImport("Geometry")]
        static private extern System.Int32 IPointCollection_get_Point(System.IntPtr ipI, System.Int32 nIndex, out System.IntPtr ipPt);
        [DllImport("Geometry")]
        static private extern System.Int32 IPointCollection_AddPoint(System.IntPtr ipI, System.IntPtr ipPt);
        [DllImport("Geometry")]
        static private extern System.Int32 IPointCollection_AddPoints(System.IntPtr ipI, System.IntPtr ipPts);
        [DllImport("Geometry")]
        static private extern System.Int32 IPointCollection_InsertPoint(System.IntPtr ipI, System.Int32 nIndex, System.IntPtr ipPt);
        [DllImport("Geometry")]
        static private extern System.Int32 IPointCollection_InsertPoints(System.IntPtr ipI, System.Int32 nIndex, System.IntPtr ipPts);
        [DllImport("Geometry")]
        static private extern System.Int32 IPointCollection_UpdatePoint(System.IntPtr ipI, System.Int32 nIndex, System.IntPtr ipPt);
        [DllImport("Geometry")]
        static private extern System.Int32 IPointCollection_UpdatePoints(System.IntPtr ipI, System.Int32 nIndex, System.IntPtr ipPts);
        [DllImport("Geometry")]
        static private extern System.Int32 IPointCollection_RemovePoint(System.IntPtr ipI, System.Int32 nIndex, out System.IntPtr ipPt);
        [DllImport("Geometry")]
        static private extern System.Int32 IPointCollection_RemovePoints(System.IntPtr ipI, System.Int32 nIndex, System.Int32 nCount);

		/// <summary>
		/// Gets a count of the number of points in the collection.
		/// </summary>
        public System.Int32 NumPoints
        {
            get { return base.GetProperty(new dlgGetIntProperty(IPointCollection_get_NumPoints)); }
        }

		/// <summary>
		/// Returns the point at the specified index.
		/// </summary>
        public IPoint get_Point(System.Int32 nIndex)
        {
            System.Int32 i;
            System.IntPtr ip;

            i = IPointCollection_get_Point(m_ip, nIndex, out ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);

            IPoint Pt;
            Pt = GetInstance<IPoint>(ip, false);

            return Pt;
        }

		/// <summary>
		/// Adds a single point at end of the collection.
		/// </summary>
        public void AddPoint(IPoint Pt)
        {
            System.Int32 i;

            i = IPointCollection_AddPoint(m_ip, Pt.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Adds a set of points at end of the collection.
		/// </summary>
        public void AddPoints(IPointCollection Pts)
        {
            System.Int32 i;

            i = IPointCollection_AddPoints(m_ip, Pts.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Inserts a single point at the specified index.
		/// </summary>
        public void InsertPoint(System.Int32 nIndex, IPoint Pt)
        {
            System.Int32 i;

            i = IPointCollection_InsertPoint(m_ip, nIndex, Pt.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Inserts a set of points starting at the specified index.
		/// </summary>
        public void InsertPoints(System.Int32 nIndex, IPointCollection Pts)
        {
            System.Int32 i;

            i = IPointCollection_InsertPoints(m_ip, nIndex, Pts.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Replaces the point at the specified index with a new point.
		/// </summary>
        public void UpdatePoint(System.Int32 nIndex, IPoint Pt)
        {
            System.Int32 i;

            i = IPointCollection_UpdatePoint(m_ip, nIndex, Pt.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Replaces a set of points starting at the specified index.
		/// </summary>
        public void UpdatePoints(System.Int32 nIndex, IPointCollection Pts)
        {
            System.Int32 i;

            i = IPointCollection_UpdatePoints(m_ip, nIndex, Pts.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Removes the point at the specified index.
		/// </summary>
        public void RemovePoint(System.Int32 nIndex, out IPoint Pt)
        {
            System.Int32 i;
            System.IntPtr ip;

            i = IPointCollection_RemovePoint(m_ip, nIndex, out ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);

            Pt = GetInstance<IPoint>(ip, false);
        }

		/// <summary>
		/// Removes a set of points starting at the specified index.
		/// </summary>
        public void RemovePoints(System.Int32 nIndex, System.Int32 nCount)
        {
            System.Int32 i;

            i = IPointCollection_RemovePoints(m_ip, nIndex, nCount);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }


        /// <summary>
        /// Converts an IClone to a IPointCollection.
        /// </summary>
        static public explicit operator IPointCollection(IClone i) { return (i == null) ? null : i.QueryInterface<IPointCollection>(); }

        /// <summary>
        ///  Converts a IPointCollection to an IClone.
        /// </summary>
        static public explicit operator IClone(IPointCollection i) { return (i == null) ? null : i.QueryInterface<IClone>(); }

        /// <summary>
        /// Converts an IGeometry to a IPointCollection.
        /// </summary>
        static public explicit operator IPointCollection(IGeometry i) { return (i == null) ? null : i.QueryInterface<IPointCollection>(); }

        /// <summary>
        /// Converts a IPolyline to a IPointCollection.
        /// </summary>
        static public explicit operator IPointCollection(IPolyline i) { return (i == null) ? null : i.QueryInterface<IPointCollection>(); }

		/// <summary>
        /// Converts a IPolygon to a IPointCollection.
        /// </summary>
        static public explicit operator IPointCollection(IPolygon i) { return (i == null) ? null : i.QueryInterface<IPointCollection>(); }        
    }
}
