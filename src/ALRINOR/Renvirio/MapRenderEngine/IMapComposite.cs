/*
 * Wraps a native map composite from the RenderEngine library. Each member forwards to a flat
 * exported function, passing the wrapped handle m_ip and the handles of any wrapper arguments, and
 * turns a negative result code into a COMException that carries that code. Layers, spatial
 * reference, datum transformation and graphic objects all live on the native side, so every read
 * goes back to the native object and nothing is cached here. The only managed state is the
 * rendering-request event: the first subscriber registers one callback delegate with the native
 * composite, and removing the last subscriber unregisters it. Explicit casts from IMapDisplay and
 * ISnappingEnvironment obtain this wrapper through QueryInterface.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Map;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.GeoDatabase;


namespace ALRINOR.Renvirio.MapRenderEngine
{
    /// <summary>
    /// IMapComposite denotes a map instance that has its own, private rendering engine. Typically they are attached to a device context of a window handle of a device for visualizing a map or are used as a source of bitmap images using the render engine instance in the internal rendering buffer. A map composite manages a set of map layers that represent parts of the map. Please find additional information in the IMapLayer interface description as well.
    /// </summary>
    [Guid("F68E7866-0887-4B2E-AD52-641E40605704")]
    public class IMapComposite : IMapRenderingEvents, IMapGraphics, IGraphicObjectContainer
    {
        /// <summary>
        /// Holds the delegate handed to the native library as a function pointer while any managed
        /// handler is subscribed. The garbage collector does not track the native copy of that
        /// pointer, so keeping the delegate in a field keeps it reachable. The field is null
        /// exactly when no native registration is active, and the event accessors use that to
        /// decide whether to register or unregister.
        /// </summary>
        private MapRenderingEvents.OnRequestRenderingEventHandler m_fpOnRequestRendering;

        /// <summary>
        /// Every import below is resolved from the RenderEngine native library and takes the native
        /// interface pointer as its first argument. Each returns an integer status, and a negative
        /// status means failure.
        /// </summary>
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_get_Id")]
        private static extern int IMapComposite_get_Id (IntPtr ipI, out int plId);
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_Render")]
        private static extern int IMapComposite_Render (IntPtr ipI);
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_Destroy")]
        private static extern int IMapComposite_Destroy (IntPtr ipI);
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_Recreate")]
        private static extern int IMapComposite_Recreate (IntPtr ipI);
        /// <summary>
        /// strCfg is marshaled as a BSTR, so the marshaler allocates a BSTR copy of the managed
        /// string for the duration of the call.
        /// </summary>
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_Initialize")]
        private static extern int IMapComposite_Initialize (IntPtr ipI,IntPtr ipRenderEngine,
            [MarshalAs (UnmanagedType.BStr)] string strCfg);
        /// <summary>
        /// The out bool uses default Boolean marshaling, which is a four-byte value where zero
        /// means false.
        /// </summary>
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_IsSpatialReferenceSupported")]
        private static extern int IMapComposite_IsSpatialReferenceSupported (IntPtr ipI,
            [MarshalAs (UnmanagedType.BStr)] string strCrdSys, out bool bSupported);
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_get_SpatialReference")]
        private static extern int IMapComposite_get_SpatialReference (IntPtr ipI, out IntPtr ipSR);
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_putref_SpatialReference")]
        private static extern int IMapComposite_putref_SpatialReference (IntPtr ipI, IntPtr ipSR);
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_get_DatumTransformation")]
        private static extern int IMapComposite_get_DatumTransformation (IntPtr ipI, out IntPtr ipTrf);
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_putref_DatumTransformation")]
        private static extern int IMapComposite_putref_DatumTransformation (IntPtr ipI, IntPtr ipTrf);
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_get_NumLayers")]
        private static extern int IMapComposite_get_NumLayers (IntPtr ipI, out int lNumLayers);
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_get_Layer")]
        private static extern int IMapComposite_get_Layer (IntPtr ipI, int lIndex, out IntPtr ipLayer);		
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_AddLayer")]
        private static extern int IMapComposite_AddLayer (IntPtr ipI, IntPtr ipLayer);
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_InsertLayer")]
        private static extern int IMapComposite_InsertLayer (IntPtr ipI, int lIndex, IntPtr ipLayer);
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_MoveLayer")]
        private static extern int IMapComposite_MoveLayer (IntPtr ipI, IntPtr ipLayer, int lTgtIndex);
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_RemoveLayer")]
        private static extern int IMapComposite_RemoveLayer (IntPtr ipI, IntPtr ipLayer);
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_ReloadLayer")]
        private static extern int IMapComposite_ReloadLayer (IntPtr ipI, IntPtr ipLayer);
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_RemoveAllLayers")]
        private static extern int IMapComposite_RemoveAllLayers (IntPtr ipI);
        /// <summary>
        /// The hit type crosses the boundary as a plain 32-bit integer, and the wrapper casts the
        /// alrinorGeometryHitType enum to Int32 before the call.
        /// </summary>
        [DllImport ("RenderEngine", EntryPoint="IMapComposite_SearchObjects")]
        private static extern int IMapComposite_SearchObjects(IntPtr ipI, IntPtr ipPt, double dRadiusInPixels, Int32 eHitType, out IntPtr ipCursor);
        /// <summary>
        /// The graphic-object container functions take the same composite pointer as the layer
        /// functions, so both lists are reached through one native object.
        /// </summary>
        [DllImport("RenderEngine", EntryPoint = "IGraphicObjectContainer_get_NumObjects")]
        private static extern int IGraphicObjectContainer_get_NumObjects(IntPtr ipI, out Int32 nNumObjects);
        [DllImport("RenderEngine", EntryPoint = "IGraphicObjectContainer_GetObject")]
        private static extern int IGraphicObjectContainer_GetObject(IntPtr ipI, Int32 lIndex, out IntPtr ipObject);

        /// <summary>
        /// Object ids are 64-bit, while object indices stay 32-bit.
        /// </summary>
        [DllImport("RenderEngine", EntryPoint = "IGraphicObjectContainer_GetObjectById")]
        private static extern int IGraphicObjectContainer_GetObjectById(IntPtr ipI, Int64 lId, out IntPtr ipObject);
        [DllImport("RenderEngine", EntryPoint = "IGraphicObjectContainer_AddObject")]
        private static extern int IGraphicObjectContainer_AddObject(IntPtr ipI, IntPtr ipObject);
        [DllImport("RenderEngine", EntryPoint = "IGraphicObjectContainer_InsertObject")]
        private static extern int IGraphicObjectContainer_InsertObject(IntPtr ipI, Int32 lIndex, IntPtr ipObject);
        [DllImport("RenderEngine", EntryPoint = "IGraphicObjectContainer_MoveObject")]
        private static extern int IGraphicObjectContainer_MoveObject(IntPtr ipI, IntPtr ipObject, Int32 lTgtIndex);
        [DllImport("RenderEngine", EntryPoint = "IGraphicObjectContainer_RemoveObject")]
        private static extern int IGraphicObjectContainer_RemoveObject(IntPtr ipI, IntPtr ipObject);
        [DllImport("RenderEngine", EntryPoint = "IGraphicObjectContainer_RemoveObjectById")]
        private static extern int IGraphicObjectContainer_RemoveObjectById(IntPtr ipI, Int64 nId);
        [DllImport("RenderEngine", EntryPoint = "IGraphicObjectContainer_RemoveObjectAtIndex")]
        private static extern int IGraphicObjectContainer_RemoveObjectAtIndex(IntPtr ipI, Int32 nIndex);
        [DllImport("RenderEngine", EntryPoint = "IGraphicObjectContainer_RemoveAllObjects")]
        private static extern int IGraphicObjectContainer_RemoveAllObjects(IntPtr ipI);


        [DllImport("RenderEngine", EntryPoint = "IMapGraphics_SuspendUpdates")]
        private static extern int IMapGraphics_SuspendUpdates(IntPtr ipI);
        [DllImport("RenderEngine", EntryPoint = "IMapGraphics_ResumeUpdates")]
        private static extern int IMapGraphics_ResumeUpdates(IntPtr ipI);
        /// <summary>
        /// bRecycling is marshaled explicitly as a four-byte Win32 BOOL.
        /// </summary>
        [DllImport("RenderEngine", EntryPoint = "IMapGraphics_Search")]
        private static extern int IMapGraphics_Search(IntPtr ipI, IntPtr ipQueryFilter, [MarshalAs(UnmanagedType.Bool)] bool bRecycling, out IntPtr ipCursor);

        /// <summary>
        /// Unregister is later given the same delegate instance that was registered, so the native
        /// side receives the same function pointer it got at registration; that is why the delegate
        /// is kept in m_fpOnRequestRendering.
        /// </summary>
        [DllImport("RenderEngine", EntryPoint = "Register_MapRenderingEvents_OnRequestRendering")]
        private static extern void Register_MapRenderingEvents_OnRequestRendering(IntPtr ipComposite, [MarshalAs(UnmanagedType.FunctionPtr)] MapRenderingEvents.OnRequestRenderingEventHandler fp);
        [DllImport("RenderEngine", EntryPoint = "Unregister_MapRenderingEvents_OnRequestRendering")]
        private static extern void Unregister_MapRenderingEvents_OnRequestRendering(IntPtr ipComposite, [MarshalAs(UnmanagedType.FunctionPtr)] MapRenderingEvents.OnRequestRenderingEventHandler fp);


        public IMapComposite()
            : base()
        {
        }
        /// <summary>
        /// The value is read from the native composite on every access through the shared
        /// GetProperty helper, which receives the native getter.
        /// </summary>
        public int Id
        {
            get { return GetProperty (IMapComposite_get_Id); }
        }
        public void Render ()
        {
            // The pattern here repeats in every wrapper below. One native call is made, and a
            // negative status throws a COMException whose ErrorCode is that status, so no failure
            // code is returned silently.
            Int32 lRes = IMapComposite_Render (m_ip);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);
        }
        public void Destroy ()
        {
            Int32 lRes = IMapComposite_Destroy (m_ip);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);
        }
        public void Recreate ()
        {
            Int32 lRes = IMapComposite_Recreate (m_ip);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);
        }
        public void Initialize (IMapRenderEngine RenderEngine, string strCfg)
        {
            // A null render engine is passed as a zero pointer rather than throwing, which leaves
            // acceptance of a missing engine to the native side.
            Int32 lRes = IMapComposite_Initialize (m_ip, RenderEngine == null ? IntPtr.Zero : RenderEngine.m_ip, strCfg);
            if (lRes < 0)
                throw new COMException("Failed to call method.", lRes);
        }
        public bool IsSpatialReferenceSupported (string strCrdSysName)
        {
            bool bSupported;
            // bSupported is read only after a successful call; on a negative status the method
            // throws before returning it.
            Int32 lRes = IMapComposite_IsSpatialReferenceSupported (m_ip, strCrdSysName, out bSupported);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);

            return bSupported;
        }
        public ISpatialReference SpatialReference
        {
            // Setting null sends a zero pointer to the native putref function, and reading wraps
            // whatever pointer the native getter returns.
            set { SetProperty<ISpatialReference> (IMapComposite_putref_SpatialReference, value == null ? IntPtr.Zero : value.m_ip); }                
            get { return GetProperty<ISpatialReference>(IMapComposite_get_SpatialReference); }
        }
        public IDatumTransformation DatumTransformation
        {
            // This uses the same null-to-zero mapping as SpatialReference.
            set { SetProperty<IDatumTransformation> (IMapComposite_putref_DatumTransformation, value == null ? IntPtr.Zero : value.m_ip); }
            get { return GetProperty<IDatumTransformation>(IMapComposite_get_DatumTransformation); }            
        }
        public Int32 NumLayers
        {
            // The count lives natively and changes after AddLayer, InsertLayer or any remove call,
            // so read it again rather than caching it across those calls.
            get { return GetProperty (IMapComposite_get_NumLayers); }
        }
        public ILayer this[Int32 index]
        {
            get
            {
                IntPtr ipLyr;
                // The wrapper does no bounds check on index. An index the native function rejects
                // yields a negative status and therefore a COMException.
                Int32 lRes = IMapComposite_get_Layer(m_ip, index, out ipLyr);
                if (lRes < 0)
                    throw new COMException ("Failed to call method.", lRes);

                return GetInstance<ILayer>(ipLyr);
            }
        }
        public void AddLayer (ILayer lyr)
        {
            // The layer methods dereference lyr directly, unlike Initialize and SearchObjects.
            // Passing a null layer to AddLayer, InsertLayer, MoveLayer, RemoveLayer or ReloadLayer
            // therefore throws NullReferenceException in managed code before any native call.
            Int32 lRes = IMapComposite_AddLayer (m_ip, lyr.m_ip);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);
        }
        public void InsertLayer (Int32 ndx, ILayer lyr)
        {
            // InsertLayer takes the index first and the layer second. MoveLayer takes the layer
            // first and the target index second, matching its native function.
            Int32 lRes = IMapComposite_InsertLayer(m_ip, ndx, lyr.m_ip);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);
        }
        public void MoveLayer (ILayer lyr, Int32 tgtIndex)
        {
            Int32 lRes = IMapComposite_MoveLayer (m_ip, lyr.m_ip, tgtIndex);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);
        }
        public void RemoveLayer (ILayer lyr)
        {
            Int32 lRes = IMapComposite_RemoveLayer (m_ip, lyr.m_ip);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);
        }
        public void ReloadLayer (ILayer lyr)
        {
            Int32 lRes = IMapComposite_ReloadLayer (m_ip, lyr.m_ip);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);
        }
        public void RemoveAllLayers()
        {
            // This clears layers only through its own native call; graphic objects have a separate
            // RemoveAllObjects.
            Int32 lRes = IMapComposite_RemoveAllLayers (m_ip);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);
        }
        public IObjectCursor SearchObjects (IPoint Pt, double dRadiusInPixels, alrinorGeometryHitType eHitType)
        {
            IntPtr ipCursor;
            // The radius is given in pixels, and a null point is passed as a zero pointer.
            Int32 lRes = IMapComposite_SearchObjects (m_ip, Pt == null ? IntPtr.Zero : Pt.m_ip, dRadiusInPixels, (Int32)eHitType, out ipCursor);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);

            // When the native side returns no cursor, this method returns null instead of a
            // wrapper, so callers must check for null before iterating.
            return ipCursor != IntPtr.Zero ? GetInstance<IObjectCursor>(ipCursor) : null;
        }

        #region Implementation of IGraphicObjectContainer
        /// <summary>
        /// The members in this region are explicit interface implementations and can be reached
        /// only through an IGraphicObjectContainer reference, for example
        /// ((IGraphicObjectContainer)composite).AddObject(obj).
        /// </summary>
        int IGraphicObjectContainer.NumObjects
        {
            get { return GetProperty(IGraphicObjectContainer_get_NumObjects); }
        }

        IGraphicObject IGraphicObjectContainer.GetObject(int nIndex)
        {
            IntPtr ipObj;
            Int32 lRes = IGraphicObjectContainer_GetObject(m_ip, nIndex, out ipObj);
            if (lRes < 0)
                throw new COMException("Failed to call method.", lRes);

            return GetInstance<IGraphicObject>(ipObj);
        }

        IGraphicObject IGraphicObjectContainer.GetObjectById(long nId)
        {
            IntPtr ipObj;
            Int32 lRes = IGraphicObjectContainer_GetObjectById(m_ip, nId, out ipObj);
            if (lRes < 0)
                throw new COMException("Failed to call method.", lRes);

            return GetInstance<IGraphicObject>(ipObj);
        }

        void IGraphicObjectContainer.AddObject(IGraphicObject Obj)
        {
            // Obj is dereferenced for its m_ip, so a null object throws NullReferenceException
            // before the native call. The same holds for InsertObject, MoveObject and
            // RemoveObject.
            Int32 lRes = IGraphicObjectContainer_AddObject (m_ip, Obj.m_ip);
            if (lRes < 0)
                throw new COMException("Failed to call method.", lRes);
        }

        void IGraphicObjectContainer.InsertObject(int nIndex, IGraphicObject Obj)
        {
            Int32 lRes = IGraphicObjectContainer_InsertObject(m_ip, nIndex, Obj.m_ip);
            if (lRes < 0)
                throw new COMException("Failed to call method.", lRes);
        }

        void IGraphicObjectContainer.MoveObject(IGraphicObject Obj, int nTgtIndex)
        {
            Int32 lRes = IGraphicObjectContainer_MoveObject(m_ip, Obj.m_ip, nTgtIndex);
            if (lRes < 0)
                throw new COMException("Failed to call method.", lRes);
        }

        void IGraphicObjectContainer.RemoveObject(IGraphicObject Obj)
        {
            Int32 lRes = IGraphicObjectContainer_RemoveObject(m_ip, Obj.m_ip);
            if (lRes < 0)
                throw new COMException("Failed to call method.", lRes);
        }

        /// <summary>
        /// Removal by id and by index needs no wrapper instance, whereas RemoveObject needs the
        /// object's wrapper.
        /// </summary>
        void IGraphicObjectContainer.RemoveObjectById(long nId)
        {
            Int32 lRes = IGraphicObjectContainer_RemoveObjectById(m_ip, nId);
            if (lRes < 0)
                throw new COMException("Failed to call method.", lRes);
        }

        void IGraphicObjectContainer.RemoveObjectAtIndex(int nIndex)
        {
            Int32 lRes = IGraphicObjectContainer_RemoveObjectAtIndex(m_ip, nIndex);
            if (lRes < 0)
                throw new COMException("Failed to call method.", lRes);
        }

        void IGraphicObjectContainer.RemoveAllObjects()
        {
            Int32 lRes = IGraphicObjectContainer_RemoveAllObjects(m_ip);
            if (lRes < 0)
                throw new COMException("Failed to call method.", lRes);
        }

        #endregion

        #region Implementation of IMapGraphics

        /// <summary>
        /// SuspendUpdates, ResumeUpdates and Search are public members rather than explicit
        /// implementations, so they can be called directly on the composite.
        /// </summary>
        public void SuspendUpdates()
        {
            Int32 lRes = IMapGraphics_SuspendUpdates(m_ip);
            if (lRes < 0)
                throw new COMException("Failed to call method.", lRes);
        }

        public void ResumeUpdates()
        {
            Int32 lRes = IMapGraphics_ResumeUpdates(m_ip);
            if (lRes < 0)
                throw new COMException("Failed to call method.", lRes);
        }

        public IGraphicObjectCursor Search(IQueryFilter QueryFilter, bool bRecycling)
        {
            IntPtr ipCursor;
            // A null filter is sent as a zero pointer, and bRecycling is forwarded unchanged.
            Int32 lRes = IMapGraphics_Search(m_ip, QueryFilter == null ? IntPtr.Zero : QueryFilter.m_ip, bRecycling, out ipCursor);
            if (lRes < 0)
                throw new COMException("Failed to call method.", lRes);

            return GetInstance<IGraphicObjectCursor>(ipCursor);
        }

        #endregion

        /// <summary>
        /// Any number of managed handlers share a single native registration. Handlers collect in
        /// the private OnRequestRenderingEvent, the native callback is registered when the first
        /// handler arrives, and it is unregistered when the last handler leaves.
        /// </summary>
        public event MapRenderingEvents.OnRequestRenderingEventHandler OnRequestRendering
        {
            add
            {
                // The handler is added before registering, so a callback fired right after
                // registration already finds it.
                OnRequestRenderingEvent += value;

                // Registration runs only while the field is null. For example, adding handlers A
                // and then B calls Register once.
                if (m_fpOnRequestRendering == null)
                {
                    m_fpOnRequestRendering = new MapRenderingEvents.OnRequestRenderingEventHandler(IMapRenderingEvents_OnRequestRendering);
                    Register_MapRenderingEvents_OnRequestRendering(this.m_ip, m_fpOnRequestRendering);

                }
            }
            remove
            {
                // Removing a handler that was never added leaves the list unchanged, so the count
                // check below still sees the remaining handlers.
                OnRequestRenderingEvent -= value;

                if (m_fpOnRequestRendering != null)
                {
                    //If no one is listening any more unregister us now.
                    if ((OnRequestRenderingEvent == null ? 0 : OnRequestRenderingEvent.GetInvocationList().Length) == 0)
                    {
                        // Clearing the field lets a later add register again. For example, add A,
                        // remove A, add B ends with exactly one active registration.
                        Unregister_MapRenderingEvents_OnRequestRendering(this.m_ip, m_fpOnRequestRendering);
                        m_fpOnRequestRendering = null;
                    }
                }
            }
        }
        /// <summary>
        /// This is the target of the native callback and invokes each subscribed handler in order.
        /// Exceptions are caught and discarded so none travels back into the native caller, but a
        /// handler that throws stops the handlers after it from running for that callback.
        /// </summary>
        public void IMapRenderingEvents_OnRequestRendering()
        {
            try
            {
                // The event is null when no handler is subscribed.
                if (OnRequestRenderingEvent != null)
                    OnRequestRenderingEvent();
            }
            catch
            {
            }
        }

        /// <summary>
        /// This is the backing store for the public event's handlers; the length of its invocation
        /// list decides when to unregister.
        /// </summary>
        private event MapRenderingEvents.OnRequestRenderingEventHandler OnRequestRenderingEvent;
        /// <summary>
        /// Both casts query the native object for this interface through QueryInterface, so the
        /// result depends on that call rather than on a managed type check.
        /// </summary>
        public static explicit operator IMapComposite(IMapDisplay i) { return i.QueryInterface<IMapComposite>(); }
        public static explicit operator IMapComposite(ISnappingEnvironment i) { return i.QueryInterface<IMapComposite>(); }
    }
}
