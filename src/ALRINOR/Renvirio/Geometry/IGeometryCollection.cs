using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{
    /// <summary>
    /// The geometry collection.
    /// </summary>
    [GuidAttribute("0ADE9CBE-17CF-4549-99B5-FB2BA256C278")]
    public class IGeometryCollection : ComObject<IGeometryCollection>
    {
        [DllImport("Geometry")]
        static private extern System.Int32 IGeometryCollection_get_NumGeometries(System.IntPtr ipI, out System.Int32 nNumGeometries);
        [DllImport("Geometry")]
        static private extern System.Int32 IGeometryCollection_get_Geometry(System.IntPtr ipI, System.Int32 nIndex, out System.IntPtr ipGeometry);
        [DllImport("Geometry")]
        static private extern System.Int32 IGeometryCollection_AddGeometry(System.IntPtr ipI, System.IntPtr ipGeometry);
        [DllImport("Geometry")]
        static private extern System.Int32 IGeometryCollection_AddGeometries(System.IntPtr ipI, System.IntPtr ipGeometries);
        [DllImport("Geometry")]
        static private extern System.Int32 IGeometryCollection_InsertGeometry(System.IntPtr ipI, System.Int32 nIndex, System.IntPtr ipGeometry);
        [DllImport("Geometry")]
        static private extern System.Int32 IGeometryCollection_InsertGeometries(System.IntPtr ipI, System.Int32 nIndex, System.IntPtr ipGeometries);
        [DllImport("Geometry")]
        static private extern System.Int32 IGeometryCollection_UpdateGeometry(System.IntPtr ipI, System.Int32 nIndex, System.IntPtr ipGeometry);
        [DllImport("Geometry")]
        static private extern System.Int32 IGeometryCollection_UpdateGeometries(System.IntPtr ipI, System.Int32 nIndex, System.IntPtr ipGeometries);
        [DllImport("Geometry")]
        static private extern System.Int32 IGeometryCollection_RemoveGeometry(System.IntPtr ipI, System.Int32 nIndex, out System.IntPtr ipGeometry);
        [DllImport("Geometry")]
        static private extern System.Int32 IGeometryCollection_RemoveGeometries(System.IntPtr ipI, System.Int32 nIndex, System.Int32 nCount);

		/// <summary>
		/// Gets a count of the number of geometries in the collection.
		/// </summary>
        public System.Int32 NumGeometries
        {
            get { return base.GetProperty(new dlgGetIntProperty(IGeometryCollection_get_NumGeometries)); }
        }

		/// <summary>
		/// Returns the geometry at the specified index.
		/// </summary>
        public IGeometry get_Geometry(System.Int32 nIndex)
        {
            System.Int32 i;
            System.IntPtr ip;

            i = IGeometryCollection_get_Geometry(m_ip, nIndex, out ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);

            IGeometry Geom;
            Geom = GetInstance<IGeometry>(ip, false);

            return Geom;
        }

		/// <summary>
		/// Adds a single geometry at end of the collection.
		/// </summary>
        public void AddGeometry(IGeometry Geom)
        {
            System.Int32 i;

            i = IGeometryCollection_AddGeometry(m_ip, Geom.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Adds a set of geometries at end of the collection.
		/// </summary>
        public void AddGeometries(IGeometryCollection Geoms)
        {
            System.Int32 i;

            i = IGeometryCollection_AddGeometries(m_ip, Geoms.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Inserts a single geometry at the specified index.
		/// </summary>
        public void InsertGeometry(System.Int32 nIndex, IGeometry Geom)
        {
            System.Int32 i;

            i = IGeometryCollection_InsertGeometry(m_ip, nIndex, Geom.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Inserts a set of geometries starting at the specified index.
		/// </summary>
        public void InsertGeometries(System.Int32 nIndex, IGeometryCollection Geoms)
        {
            System.Int32 i;

            i = IGeometryCollection_InsertGeometries(m_ip, nIndex, Geoms.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Replaces the geometry at the specified index with a new geometry.
		/// </summary>
        public void UpdateGeometry(System.Int32 nIndex, IGeometry Geom)
        {
            System.Int32 i;

            i = IGeometryCollection_UpdateGeometry(m_ip, nIndex, Geom.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Replaces a set of geometries starting at the specified index.
		/// </summary>
        public void UpdateGeometries(System.Int32 nIndex, IGeometryCollection Geoms)
        {
            System.Int32 i;

            i = IGeometryCollection_UpdateGeometries(m_ip, nIndex, Geoms.m_ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }

		/// <summary>
		/// Removes the geometry at the specified index.
		/// </summary>
        public void RemoveGeometry(System.Int32 nIndex, out IGeometry Geom)
        {
            System.Int32 i;
            System.IntPtr ip;

            i = IGeometryCollection_RemoveGeometry(m_ip, nIndex, out ip);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);

            Geom = GetInstance<IGeometry>(ip, false);
        }

		/// <summary>
		/// Removes a set of geometries starting at the specified index.
		/// </summary>
        public void RemoveGeometries(System.Int32 nIndex, System.Int32 nCount)
        {
            System.Int32 i;

            i = IGeometryCollection_RemoveGeometries(m_ip, nIndex, nCount);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("Failed to call method.", i);
        }


        /// <summary>
        /// Converts a IGeometry to a IGeometryCollection.
        /// </summary>
        static public explicit operator IGeometryCollection(IGeometry i) { return (i == null) ? null : i.QueryInterface<IGeometryCollection>(); }

        /// <summary>
        ///  Converts a IGeometryCollection to an IGeometry.
        /// </summary>
        static public explicit operator IGeometry(IGeometryCollection i) { return (i == null) ? null : i.QueryInterface<IGeometry>(); }
        
        /// <summary>
        /// Converts a IPolyline to a IGeometryCollection.
        /// </summary>
        static public explicit operator IGeometryCollection(IPolyline i) { return (i == null) ? null : i.QueryInterface<IGeometryCollection>(); }

        /// <summary>
        ///  Converts a IGeometryCollection to a IPolyline.
        /// </summary>
        static public explicit operator IPolyline(IGeometryCollection i) { return (i == null) ? null : i.QueryInterface<IPolyline>(); }

		/// <summary>
        /// Converts a IPolygon to a IGeometryCollection.
        /// </summary>
        static public explicit operator IGeometryCollection(IPolygon i) { return (i == null) ? null : i.QueryInterface<IGeometryCollection>(); }
       

        /// <summary>
        ///  Converts a IGeometryCollection to a IPolygon.
        /// </summary>
        static public explicit operator IPolygon(IGeometryCollection i) { return (i == null) ? null : i.QueryInterface<IPolygon>(); }

        /// <summary>
        /// Converts a IPointCollection to a IGeometryCollection.
        /// </summary>
        static public explicit operator IGeometryCollection(IPointCollection i) { return (i == null) ? null : i.QueryInterface<IGeometryCollection>(); }

        /// <summary>
        ///  Converts a IGeometryCollection to a IPointCollection.
        /// </summary>
        static public explicit operator IPointCollection(IGeometryCollection i) { return (i == null) ? null : i.QueryInterface<IPointCollection>(); }        

        /// <summary>
        /// Converts a ISegmentCollection to a IGeometryCollection.
        /// </summary>
        static public explicit operator IGeometryCollection(ISegmentCollection i) { return (i == null) ? null : i.QueryInterface<IGeometryCollection>(); }

        /// <summary>
        ///  Converts a IGeometryCollection to a ISegmentCollection.
        /// </summary>
        static public explicit operator ISegmentCollection(IGeometryCollection i) { return (i == null) ? null : i.QueryInterface<ISegmentCollection>(); }
    }
}
