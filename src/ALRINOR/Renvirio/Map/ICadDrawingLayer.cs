/*
 * Exposes a native CAD drawing layer to managed code: its workspace can be read or replaced, and
 * its objects can be searched with a query filter to get a cursor. The workspace property goes
 * through the inherited SetProperty and GetProperty helpers. Search calls its RenderEngine export
 * directly and turns a failing HRESULT into a COMException. The explicit operators move between
 * this wrapper and the layer, composite-layer and persistence wrappers over the same native
 * object.
 */
namespace ALRINOR.Renvirio.Map
{
    using System;
    using System.Runtime.InteropServices;
    using ALRINOR.Renvirio.GeoDatabase;
    
    #region ICadDrawingLayer
    [Guid("14EDEA39-F9C2-4CFA-9B33-36C4D32A27C1")]
    public class ICadDrawingLayer : ComObject<ICadDrawingLayer>
    {
        [DllImport("RenderEngine")]
        private static extern int ICadDrawingLayer_putref_Workspace(IntPtr ipI, IntPtr ipWksp);
        [DllImport("RenderEngine")]
        private static extern int ICadDrawingLayer_get_Workspace(IntPtr ipI, out IntPtr ipWksp);

        public ICadWorkspace Workspace
        {
            // Assigning null sends IntPtr.Zero to the native setter rather than reading m_ip from
            // a null reference.
            set { this.SetProperty<ICadWorkspace>(ICadDrawingLayer_putref_Workspace, value == null ? IntPtr.Zero : value.m_ip); }
            get { return this.GetProperty<ICadWorkspace>(ICadDrawingLayer_get_Workspace); }
        }

        [DllImport("RenderEngine")]
        private static extern int ICadDrawingLayer_Search(IntPtr ipI, IntPtr ipQueryFilter, bool bRecycling, out IntPtr ipCadObjCursor);

        /// <summary>
        /// The bool parameter is marshaled by default as a four-byte Win32 BOOL, so true arrives as
        /// 1 and false as 0.
        /// </summary>
        public ICadObjectCursor Search(IQueryFilter QueryFilter, bool bRecycling)
        {
            IntPtr _ipCadObjCursor;
            // A null filter is passed as IntPtr.Zero; what an empty filter selects is left to the
            // native search.
            var hr = ICadDrawingLayer_Search(m_ip, QueryFilter == null ? IntPtr.Zero : QueryFilter.m_ip, bRecycling, out _ipCadObjCursor);
            // Only negative HRESULTs throw, carrying the native code in the COMException so
            // callers can tell failures apart.
            if (hr < 0)
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
            return GetInstance<ICadObjectCursor>(_ipCadObjCursor, false);
        }

        #region Upgrade Conversions
        /// <summary>
        /// Null maps to null without a native call; otherwise the same native object is queried for
        /// the requested interface.
        /// </summary>
        public static explicit operator ICadDrawingLayer(ILayer i)
        {
            return i == null ? null : i.QueryInterface<ICadDrawingLayer>();
        }
        public static explicit operator ILayer(ICadDrawingLayer i)
        {
            return i == null ? null : i.QueryInterface<ILayer>();
        }
        public static explicit operator ICadDrawingLayer(ILayer2 i)
        {
            return i == null ? null : i.QueryInterface<ICadDrawingLayer>();
        }
        public static explicit operator ILayer2(ICadDrawingLayer i)
        {
            return i == null ? null : i.QueryInterface<ILayer2>();
        }
        public static explicit operator ICompositeLayer(ICadDrawingLayer i)
        {
            return i == null ? null : i.QueryInterface<ICompositeLayer>();
        }
        public static explicit operator ICadDrawingLayer(ICompositeLayer i)
        {
            return i == null ? null : i.QueryInterface<ICadDrawingLayer>();
        }
        public static explicit operator ICadDrawingLayer(IPersistStream i)
        {
            return i == null ? null : i.QueryInterface<ICadDrawingLayer>();
        }
        public static explicit operator IPersistStream(ICadDrawingLayer i)
        {
            return i == null ? null : i.QueryInterface<IPersistStream>();
        }

        #endregion Upgrade Conversions
    }
    #endregion ICadDrawingLayer
}
