/*
 * Wraps a native object class from the DataSources library. Its calls pass the wrapped pointer
 * m_ip to native entry points, turn a negative HRESULT into a COMException and wrap the pointers
 * they get back with GetInstance. It also relays nine native notifications to managed events: six
 * about objects and three about attachments. For each notification, a private delegate field holds
 * the callback handed to native code, and a private event holds the managed subscribers. The
 * public event's accessors register the callback on the first subscription and unregister it once
 * none remain, and the finalizer unregisters whatever callbacks are still held.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("CBDF547E-2C27-4BE3-AB3A-79D89318A360")]
    public class _IObjectClass : ComObject<IObjectClass>, IObjectClassEvents, IObjectAttachmentEvents
    {
        /// <summary>
        /// Each m_fp field holds the delegate whose function pointer native code calls. Keeping it
        /// in a field keeps the delegate reachable by the garbage collector while native code may
        /// still call it. Null means no callback of that kind is registered.
        /// </summary>
        private OnObjectCreatedEventHandler m_fpOnObjectCreated;

        private OnObjectChangedEventHandler m_fpOnObjectChanged;

        private OnObjectDeletedEventHandler m_fpOnObjectDeleted;

        private OnObjectsCreatedEventHandler m_fpOnObjectsCreated;

        private OnObjectsChangedEventHandler m_fpOnObjectsChanged;

        private OnObjectsDeletedEventHandler m_fpOnObjectsDeleted;

        /// <summary>
        /// Runs when the wrapper is collected and unregisters each callback still held, so native
        /// code is not left pointing at delegates about to be collected. It also checks the three
        /// attachment fields, which are declared further down in the class.
        /// </summary>
        ~_IObjectClass()
        {
            if (this.m_fpOnObjectCreated != null)
            {
                _IObjectClass.Unregister_ObjectClass_OnObjectCreated(this.m_ip, this.m_fpOnObjectCreated);
            }
            if (this.m_fpOnObjectChanged != null)
            {
                _IObjectClass.Unregister_ObjectClass_OnObjectChanged(this.m_ip, this.m_fpOnObjectChanged);
            }
            if (this.m_fpOnObjectDeleted != null)
            {
                _IObjectClass.Unregister_ObjectClass_OnObjectDeleted(this.m_ip, this.m_fpOnObjectDeleted);
            }
            if (this.m_fpOnObjectsCreated != null)
            {
                _IObjectClass.Unregister_ObjectClass_OnObjectsCreated(this.m_ip, this.m_fpOnObjectsCreated);
            }
            if (this.m_fpOnObjectsChanged != null)
            {
                _IObjectClass.Unregister_ObjectClass_OnObjectsChanged(this.m_ip, this.m_fpOnObjectsChanged);
            }
            if (this.m_fpOnObjectsDeleted != null)
            {
                _IObjectClass.Unregister_ObjectClass_OnObjectsDeleted(this.m_ip, this.m_fpOnObjectsDeleted);
            }
            if (this.m_fpOnAttachmentCreated != null)
            {
                _IObjectClass.Unregister_ObjectClass_OnAttachmentCreated(this.m_ip, this.m_fpOnAttachmentCreated);
            }
            if (this.m_fpOnAttachmentChanged != null)
            {
                _IObjectClass.Unregister_ObjectClass_OnAttachmentChanged(this.m_ip, this.m_fpOnAttachmentChanged);
            }
            if (this.m_fpOnAttachmentDeleted != null)
            {
                _IObjectClass.Unregister_ObjectClass_OnAttachmentDeleted(this.m_ip, this.m_fpOnAttachmentDeleted);
            }
        }

        [DllImport("DataSources", EntryPoint="IObjectClass_get_HasObjId")]
        private static extern int IObjectClass_get_HasObjId(IntPtr ipI, out bool bHasObjId);
        public bool HasObjId
        {
            get
            {
                // The native getter is handed as a delegate to the base GetProperty helper, which
                // is left to make the call and produce the bool.
                return base.GetProperty(new ComObject<IObjectClass>.dlgGetBoolProperty(_IObjectClass.IObjectClass_get_HasObjId));
            }
        }

        [DllImport("DataSources", EntryPoint="IObjectClass_GetNumberOfObjects")]
        private static extern int IObjectClass_GetNumberOfObjects(IntPtr ipI, IntPtr ipFilter, out int nNumObjects);
        public int GetNumberOfObjects(IQueryFilter Filter)
        {
            int numObjects = 0;
            // A null filter is sent as IntPtr.Zero rather than failing here, so native code
            // decides what a missing filter means; otherwise the filter's own m_ip goes through.
            int hr = _IObjectClass.IObjectClass_GetNumberOfObjects(this.m_ip, (Filter == null) ? IntPtr.Zero : Filter.m_ip, out numObjects);
            // A negative HRESULT is the COM failure convention. It is raised as a COMException
            // with the code as ErrorCode, while zero or positive success codes fall through to the
            // return.
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
            return numObjects;
        }

        [DllImport("DataSources", EntryPoint="IObjectClass_CreateObject")]
        private static extern int IObjectClass_CreateObject(IntPtr ipI, out IntPtr ipObject);
        public IObject CreateObject()
        {
            IntPtr ipObject;
            int hr = _IObjectClass.IObjectClass_CreateObject(this.m_ip, out ipObject);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
            // The out pointer is wrapped as an IObject through GetInstance with false. The event
            // relays below pass true for the pointers they receive, so the flag differs between
            // returned and callback pointers.
            return ComObject<IObjectClass>.GetInstance<IObject>(ipObject, false);
        }

        [DllImport("DataSources", EntryPoint="IObjectClass_GetObject")]
        private static extern int IObjectClass_GetObject(IntPtr ipI, long nID, out IntPtr ipObject);
        /// <summary>
        /// The 64-bit ID is passed straight through. How a missing ID is reported is up to native
        /// code, and only a negative HRESULT becomes an exception here.
        /// </summary>
        public IObject GetObject(long nID)
        {
            IntPtr ipObject;
            int hr = _IObjectClass.IObjectClass_GetObject(this.m_ip, nID, out ipObject);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
            return ComObject<IObjectClass>.GetInstance<IObject>(ipObject, false);
        }

        [DllImport("DataSources", EntryPoint="IObjectClass_Search")]
        private static extern int IObjectClass_Search(IntPtr ipI, IntPtr ipQueryFilter, bool bRecycling, out IntPtr ipObjectCursor);
        public IObjectCursor Search(IQueryFilter QueryFilter, bool bRecycling)
        {
            IntPtr ipObjectCursor;
            // Uses the same null-to-IntPtr.Zero mapping as GetNumberOfObjects, and bRecycling is
            // forwarded unchanged to native code.
            int hr = _IObjectClass.IObjectClass_Search(this.m_ip, (QueryFilter == null) ? IntPtr.Zero : QueryFilter.m_ip, bRecycling, out ipObjectCursor);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
            // The cursor pointer is wrapped as an IObjectCursor with the same false flag used by
            // the other returning calls.
            return ComObject<IObjectClass>.GetInstance<IObjectCursor>(ipObjectCursor, false);
        }

        [DllImport("DataSources", EntryPoint="IObjectClass_CreateEditCursor")]
        private static extern int IObjectClass_CreateEditCursor(IntPtr ipI, int eEditCursorType, out IntPtr ipCursor);
        public IObjectEditCursor CreateEditCursor(alrinorEditCursorType eEditCursorType)
        {
            IntPtr ipCursor;
            // The enum is sent as its underlying int, so native code sees the numeric value of
            // alrinorEditCursorType.
            int hr = _IObjectClass.IObjectClass_CreateEditCursor(this.m_ip, (int) eEditCursorType, out ipCursor);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
            return ComObject<IObjectClass>.GetInstance<IObjectEditCursor>(ipCursor, false);
        }

        /// <summary>
        /// These private events hold the managed subscribers and are typed with the public
        /// ObjectClassEvents delegates. The nested private delegates of the same names carry the
        /// raw signatures native code calls, and the public events below add and remove through
        /// these fields.
        /// </summary>
        private event ObjectClassEvents.OnObjectCreatedEventHandler m_evOnObjectCreated;

        private event ObjectClassEvents.OnObjectChangedEventHandler m_evOnObjectChanged;

        private event ObjectClassEvents.OnObjectDeletedEventHandler m_evOnObjectDeleted;

        private event ObjectClassEvents.OnObjectsCreatedEventHandler m_evOnObjectsCreated;

        private event ObjectClassEvents.OnObjectsChangedEventHandler m_evOnObjectsChanged;

        private event ObjectClassEvents.OnObjectsDeletedEventHandler m_evOnObjectsDeleted;

        /// <summary>
        /// The delegate is marshalled as a plain function pointer. A function pointer is not a
        /// reference the garbage collector sees, which is why the delegate itself is kept in
        /// m_fpOnObjectCreated for as long as it is registered.
        /// </summary>
        [DllImport("DataSources", EntryPoint="Register_ObjectClass_OnObjectCreated")]
        private static extern void Register_ObjectClass_OnObjectCreated(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectCreatedEventHandler fp);

        /// <summary>
        /// Called from native code with the created object's raw pointer. It wraps the pointer as
        /// an IObject and raises the managed event.
        /// </summary>
        private void IObjectClassEvents_OnObjectCreated(IntPtr ipObj)
        {
            try
            {
                // With no subscribers, the pointer is not wrapped at all.
                if ((this.m_evOnObjectCreated != null))
                {
                    this.m_evOnObjectCreated(ComObject<IObjectClass>.GetInstance<IObject>(ipObj, true));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Subscribers are appended first, and the native callback is registered only if none is
        /// held yet. For example, adding handlers A then B registers once, at A. Removing A leaves
        /// B and keeps the registration. Removing B leaves no handlers, so the callback is
        /// unregistered and the field is cleared, and a later add registers anew.
        /// </summary>
        public event ObjectClassEvents.OnObjectCreatedEventHandler OnObjectCreated
        {
            add
            {
                this.m_evOnObjectCreated += value;
                if ((this.m_fpOnObjectCreated == null))
                {
                    this.m_fpOnObjectCreated = new OnObjectCreatedEventHandler(this.IObjectClassEvents_OnObjectCreated);
                    _IObjectClass.Register_ObjectClass_OnObjectCreated(this.m_ip, this.m_fpOnObjectCreated);
                }
            }
            remove
            {
                this.m_evOnObjectCreated -= value;
                if (((this.m_evOnObjectCreated == null) 
                            || (this.m_evOnObjectCreated.GetInvocationList().Length == 0)))
                {
                    _IObjectClass.Unregister_ObjectClass_OnObjectCreated(this.m_ip, this.m_fpOnObjectCreated);
                    // Clearing the field is what lets the next add see null and register a fresh
                    // callback.
                    this.m_fpOnObjectCreated = null;
                }
            }
        }

        [DllImport("DataSources", EntryPoint="Register_ObjectClass_OnObjectChanged")]
        private static extern void Register_ObjectClass_OnObjectChanged(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectChangedEventHandler fp);

        /// <summary>
        /// Besides the object pointer, native code passes the modification reason as an int. It is
        /// cast to alrinorObjectModificationReason without a range check, so a value the enum does
        /// not name reaches subscribers unchanged.
        /// </summary>
        private void IObjectClassEvents_OnObjectChanged(IntPtr ipObj, int eReason)
        {
            try
            {
                if ((this.m_evOnObjectChanged != null))
                {
                    this.m_evOnObjectChanged(ComObject<IObjectClass>.GetInstance<IObject>(ipObj, true), ((alrinorObjectModificationReason) (eReason)));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Follows the same pattern of registering on the first add and unregistering on the last
        /// remove as OnObjectCreated, with its own field pair. Each of the nine events is therefore
        /// registered with native code independently of the others.
        /// </summary>
        public event ObjectClassEvents.OnObjectChangedEventHandler OnObjectChanged
        {
            add
            {
                this.m_evOnObjectChanged += value;
                if ((this.m_fpOnObjectChanged == null))
                {
                    this.m_fpOnObjectChanged = new OnObjectChangedEventHandler(this.IObjectClassEvents_OnObjectChanged);
                    _IObjectClass.Register_ObjectClass_OnObjectChanged(this.m_ip, this.m_fpOnObjectChanged);
                }
            }
            remove
            {
                this.m_evOnObjectChanged -= value;
                if (((this.m_evOnObjectChanged == null) 
                            || (this.m_evOnObjectChanged.GetInvocationList().Length == 0)))
                {
                    _IObjectClass.Unregister_ObjectClass_OnObjectChanged(this.m_ip, this.m_fpOnObjectChanged);
                    this.m_fpOnObjectChanged = null;
                }
            }
        }

        [DllImport("DataSources", EntryPoint="Register_ObjectClass_OnObjectDeleted")]
        private static extern void Register_ObjectClass_OnObjectDeleted(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectDeletedEventHandler fp);

        /// <summary>
        /// Wraps the deleted object's pointer as an IObject and swallows exceptions in the same way
        /// as the created relay.
        /// </summary>
        private void IObjectClassEvents_OnObjectDeleted(IntPtr ipObj)
        {
            try
            {
                if ((this.m_evOnObjectDeleted != null))
                {
                    this.m_evOnObjectDeleted(ComObject<IObjectClass>.GetInstance<IObject>(ipObj, true));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Registration is tied to m_fpOnObjectDeleted alone, so subscribing here does not register
        /// any other notification.
        /// </summary>
        public event ObjectClassEvents.OnObjectDeletedEventHandler OnObjectDeleted
        {
            add
            {
                this.m_evOnObjectDeleted += value;
                if ((this.m_fpOnObjectDeleted == null))
                {
                    this.m_fpOnObjectDeleted = new OnObjectDeletedEventHandler(this.IObjectClassEvents_OnObjectDeleted);
                    _IObjectClass.Register_ObjectClass_OnObjectDeleted(this.m_ip, this.m_fpOnObjectDeleted);
                }
            }
            remove
            {
                this.m_evOnObjectDeleted -= value;
                if (((this.m_evOnObjectDeleted == null) 
                            || (this.m_evOnObjectDeleted.GetInvocationList().Length == 0)))
                {
                    _IObjectClass.Unregister_ObjectClass_OnObjectDeleted(this.m_ip, this.m_fpOnObjectDeleted);
                    this.m_fpOnObjectDeleted = null;
                }
            }
        }

        [DllImport("DataSources", EntryPoint="Register_ObjectClass_OnObjectsCreated")]
        private static extern void Register_ObjectClass_OnObjectsCreated(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectsCreatedEventHandler fp);

        /// <summary>
        /// The plural relays wrap the received pointer as an IEnumObject rather than an IObject
        /// before raising the managed event.
        /// </summary>
        private void IObjectClassEvents_OnObjectsCreated(IntPtr ipObjs)
        {
            try
            {
                if ((this.m_evOnObjectsCreated != null))
                {
                    this.m_evOnObjectsCreated(ComObject<IObjectClass>.GetInstance<IEnumObject>(ipObjs, true));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same add and remove rules as the single-object events, tracked in m_fpOnObjectsCreated.
        /// </summary>
        public event ObjectClassEvents.OnObjectsCreatedEventHandler OnObjectsCreated
        {
            add
            {
                this.m_evOnObjectsCreated += value;
                if ((this.m_fpOnObjectsCreated == null))
                {
                    this.m_fpOnObjectsCreated = new OnObjectsCreatedEventHandler(this.IObjectClassEvents_OnObjectsCreated);
                    _IObjectClass.Register_ObjectClass_OnObjectsCreated(this.m_ip, this.m_fpOnObjectsCreated);
                }
            }
            remove
            {
                this.m_evOnObjectsCreated -= value;
                if (((this.m_evOnObjectsCreated == null) 
                            || (this.m_evOnObjectsCreated.GetInvocationList().Length == 0)))
                {
                    _IObjectClass.Unregister_ObjectClass_OnObjectsCreated(this.m_ip, this.m_fpOnObjectsCreated);
                    this.m_fpOnObjectsCreated = null;
                }
            }
        }

        [DllImport("DataSources", EntryPoint="Register_ObjectClass_OnObjectsChanged")]
        private static extern void Register_ObjectClass_OnObjectsChanged(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectsChangedEventHandler fp);

        /// <summary>
        /// Combines the IEnumObject wrapping of the plural relays with the unchecked
        /// int-to-alrinorObjectModificationReason cast of the single changed relay.
        /// </summary>
        private void IObjectClassEvents_OnObjectsChanged(IntPtr ipObjs, int eReason)
        {
            try
            {
                if ((this.m_evOnObjectsChanged != null))
                {
                    this.m_evOnObjectsChanged(ComObject<IObjectClass>.GetInstance<IEnumObject>(ipObjs, true), ((alrinorObjectModificationReason) (eReason)));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Registers OnObjectsChanged separately from OnObjectChanged, so a subscriber to one is
        /// never called for the other.
        /// </summary>
        public event ObjectClassEvents.OnObjectsChangedEventHandler OnObjectsChanged
        {
            add
            {
                this.m_evOnObjectsChanged += value;
                if ((this.m_fpOnObjectsChanged == null))
                {
                    this.m_fpOnObjectsChanged = new OnObjectsChangedEventHandler(this.IObjectClassEvents_OnObjectsChanged);
                    _IObjectClass.Register_ObjectClass_OnObjectsChanged(this.m_ip, this.m_fpOnObjectsChanged);
                }
            }
            remove
            {
                this.m_evOnObjectsChanged -= value;
                if (((this.m_evOnObjectsChanged == null) 
                            || (this.m_evOnObjectsChanged.GetInvocationList().Length == 0)))
                {
                    _IObjectClass.Unregister_ObjectClass_OnObjectsChanged(this.m_ip, this.m_fpOnObjectsChanged);
                    this.m_fpOnObjectsChanged = null;
                }
            }
        }

        [DllImport("DataSources", EntryPoint="Register_ObjectClass_OnObjectsDeleted")]
        private static extern void Register_ObjectClass_OnObjectsDeleted(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectsDeletedEventHandler fp);

        /// <summary>
        /// Wraps the pointer as an IEnumObject. Any exception is swallowed like in the other
        /// relays, so a failing subscriber is silent.
        /// </summary>
        private void IObjectClassEvents_OnObjectsDeleted(IntPtr ipObjs)
        {
            try
            {
                if ((this.m_evOnObjectsDeleted != null))
                {
                    this.m_evOnObjectsDeleted(ComObject<IObjectClass>.GetInstance<IEnumObject>(ipObjs, true));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Its native registration lives and ends with its own subscriber list, in the same way as
        /// the events above.
        /// </summary>
        public event ObjectClassEvents.OnObjectsDeletedEventHandler OnObjectsDeleted
        {
            add
            {
                this.m_evOnObjectsDeleted += value;
                if ((this.m_fpOnObjectsDeleted == null))
                {
                    this.m_fpOnObjectsDeleted = new OnObjectsDeletedEventHandler(this.IObjectClassEvents_OnObjectsDeleted);
                    _IObjectClass.Register_ObjectClass_OnObjectsDeleted(this.m_ip, this.m_fpOnObjectsDeleted);
                }
            }
            remove
            {
                this.m_evOnObjectsDeleted -= value;
                if (((this.m_evOnObjectsDeleted == null) 
                            || (this.m_evOnObjectsDeleted.GetInvocationList().Length == 0)))
                {
                    _IObjectClass.Unregister_ObjectClass_OnObjectsDeleted(this.m_ip, this.m_fpOnObjectsDeleted);
                    this.m_fpOnObjectsDeleted = null;
                }
            }
        }

        /// <summary>
        /// These are the function-pointer fields for the three attachment notifications. They
        /// follow the same rule as the object fields above, where null means unregistered, and the
        /// finalizer also unregisters them.
        /// </summary>
        private OnAttachmentCreatedEventHandler m_fpOnAttachmentCreated;

        private OnAttachmentChangedEventHandler m_fpOnAttachmentChanged;

        private OnAttachmentDeletedEventHandler m_fpOnAttachmentDeleted;

        /// <summary>
        /// Unregistering takes the same delegate that was registered, so the field must still hold
        /// it at the time of the call. Each remove accessor therefore unregisters before it clears
        /// its field.
        /// </summary>
        [DllImport("DataSources", EntryPoint="Unregister_ObjectClass_OnObjectCreated")]
        private static extern void Unregister_ObjectClass_OnObjectCreated(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectCreatedEventHandler fp);

        [DllImport("DataSources", EntryPoint="Unregister_ObjectClass_OnObjectChanged")]
        private static extern void Unregister_ObjectClass_OnObjectChanged(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectChangedEventHandler fp);

        [DllImport("DataSources", EntryPoint="Unregister_ObjectClass_OnObjectDeleted")]
        private static extern void Unregister_ObjectClass_OnObjectDeleted(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectDeletedEventHandler fp);

        [DllImport("DataSources", EntryPoint="Unregister_ObjectClass_OnObjectsCreated")]
        private static extern void Unregister_ObjectClass_OnObjectsCreated(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectsCreatedEventHandler fp);

        [DllImport("DataSources", EntryPoint="Unregister_ObjectClass_OnObjectsChanged")]
        private static extern void Unregister_ObjectClass_OnObjectsChanged(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectsChangedEventHandler fp);

        [DllImport("DataSources", EntryPoint="Unregister_ObjectClass_OnObjectsDeleted")]
        private static extern void Unregister_ObjectClass_OnObjectsDeleted(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnObjectsDeletedEventHandler fp);

        [DllImport("DataSources", EntryPoint="Unregister_ObjectClass_OnAttachmentCreated")]
        private static extern void Unregister_ObjectClass_OnAttachmentCreated(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnAttachmentCreatedEventHandler fp);

        [DllImport("DataSources", EntryPoint="Unregister_ObjectClass_OnAttachmentChanged")]
        private static extern void Unregister_ObjectClass_OnAttachmentChanged(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnAttachmentChangedEventHandler fp);

        [DllImport("DataSources", EntryPoint="Unregister_ObjectClass_OnAttachmentDeleted")]
        private static extern void Unregister_ObjectClass_OnAttachmentDeleted(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnAttachmentDeletedEventHandler fp);

        /// <summary>
        /// Private attachment subscriber lists, typed with the public ObjectAttachmentEvents
        /// delegates and filled only through the public attachment events.
        /// </summary>
        private event ObjectAttachmentEvents.OnAttachmentCreatedEventHandler m_evOnAttachmentCreated;

        private event ObjectAttachmentEvents.OnAttachmentChangedEventHandler m_evOnAttachmentChanged;

        private event ObjectAttachmentEvents.OnAttachmentDeletedEventHandler m_evOnAttachmentDeleted;

        [DllImport("DataSources", EntryPoint="Register_ObjectClass_OnAttachmentCreated")]
        private static extern void Register_ObjectClass_OnAttachmentCreated(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnAttachmentCreatedEventHandler fp);

        /// <summary>
        /// The attachment relays wrap the pointer as an IObjectAttachment and otherwise behave like
        /// the object relays, including the swallowed exceptions.
        /// </summary>
        private void IObjectAttachmentEvents_OnAttachmentCreated(IntPtr ipObj)
        {
            try
            {
                if ((this.m_evOnAttachmentCreated != null))
                {
                    this.m_evOnAttachmentCreated(ComObject<IObjectClass>.GetInstance<IObjectAttachment>(ipObj, true));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Registers with native code on the first subscriber and unregisters once the last one is
        /// removed, tracked by m_fpOnAttachmentCreated.
        /// </summary>
        public event ObjectAttachmentEvents.OnAttachmentCreatedEventHandler OnAttachmentCreated
        {
            add
            {
                this.m_evOnAttachmentCreated += value;
                if ((this.m_fpOnAttachmentCreated == null))
                {
                    this.m_fpOnAttachmentCreated = new OnAttachmentCreatedEventHandler(this.IObjectAttachmentEvents_OnAttachmentCreated);
                    _IObjectClass.Register_ObjectClass_OnAttachmentCreated(this.m_ip, this.m_fpOnAttachmentCreated);
                }
            }
            remove
            {
                this.m_evOnAttachmentCreated -= value;
                if (((this.m_evOnAttachmentCreated == null) 
                            || (this.m_evOnAttachmentCreated.GetInvocationList().Length == 0)))
                {
                    _IObjectClass.Unregister_ObjectClass_OnAttachmentCreated(this.m_ip, this.m_fpOnAttachmentCreated);
                    this.m_fpOnAttachmentCreated = null;
                }
            }
        }

        [DllImport("DataSources", EntryPoint="Register_ObjectClass_OnAttachmentChanged")]
        private static extern void Register_ObjectClass_OnAttachmentChanged(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnAttachmentChangedEventHandler fp);

        /// <summary>
        /// Raises OnAttachmentChanged with the wrapped IObjectAttachment. It receives no reason
        /// argument, unlike the object changed relays.
        /// </summary>
        private void IObjectAttachmentEvents_OnAttachmentChanged(IntPtr ipObj)
        {
            try
            {
                if ((this.m_evOnAttachmentChanged != null))
                {
                    this.m_evOnAttachmentChanged(ComObject<IObjectClass>.GetInstance<IObjectAttachment>(ipObj, true));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same first-add and last-remove handling, tracked in m_fpOnAttachmentChanged.
        /// </summary>
        public event ObjectAttachmentEvents.OnAttachmentChangedEventHandler OnAttachmentChanged
        {
            add
            {
                this.m_evOnAttachmentChanged += value;
                if ((this.m_fpOnAttachmentChanged == null))
                {
                    this.m_fpOnAttachmentChanged = new OnAttachmentChangedEventHandler(this.IObjectAttachmentEvents_OnAttachmentChanged);
                    _IObjectClass.Register_ObjectClass_OnAttachmentChanged(this.m_ip, this.m_fpOnAttachmentChanged);
                }
            }
            remove
            {
                this.m_evOnAttachmentChanged -= value;
                if (((this.m_evOnAttachmentChanged == null) 
                            || (this.m_evOnAttachmentChanged.GetInvocationList().Length == 0)))
                {
                    _IObjectClass.Unregister_ObjectClass_OnAttachmentChanged(this.m_ip, this.m_fpOnAttachmentChanged);
                    this.m_fpOnAttachmentChanged = null;
                }
            }
        }

        [DllImport("DataSources", EntryPoint="Register_ObjectClass_OnAttachmentDeleted")]
        private static extern void Register_ObjectClass_OnAttachmentDeleted(IntPtr ip, [MarshalAs(UnmanagedType.FunctionPtr)] OnAttachmentDeletedEventHandler fp);

        /// <summary>
        /// Wraps the deleted attachment's pointer and raises the managed event only when a
        /// subscriber exists.
        /// </summary>
        private void IObjectAttachmentEvents_OnAttachmentDeleted(IntPtr ipObj)
        {
            try
            {
                if ((this.m_evOnAttachmentDeleted != null))
                {
                    this.m_evOnAttachmentDeleted(ComObject<IObjectClass>.GetInstance<IObjectAttachment>(ipObj, true));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same first-add and last-remove handling, tracked in m_fpOnAttachmentDeleted.
        /// </summary>
        public event ObjectAttachmentEvents.OnAttachmentDeletedEventHandler OnAttachmentDeleted
        {
            add
            {
                this.m_evOnAttachmentDeleted += value;
                if ((this.m_fpOnAttachmentDeleted == null))
                {
                    this.m_fpOnAttachmentDeleted = new OnAttachmentDeletedEventHandler(this.IObjectAttachmentEvents_OnAttachmentDeleted);
                    _IObjectClass.Register_ObjectClass_OnAttachmentDeleted(this.m_ip, this.m_fpOnAttachmentDeleted);
                }
            }
            remove
            {
                this.m_evOnAttachmentDeleted -= value;
                if (((this.m_evOnAttachmentDeleted == null) 
                            || (this.m_evOnAttachmentDeleted.GetInvocationList().Length == 0)))
                {
                    _IObjectClass.Unregister_ObjectClass_OnAttachmentDeleted(this.m_ip, this.m_fpOnAttachmentDeleted);
                    this.m_fpOnAttachmentDeleted = null;
                }
            }
        }

        /// <summary>
        /// These nested delegates give the raw signatures that native code calls back with: a
        /// pointer, plus an int reason for the two object changed variants. They share names with
        /// the public ObjectClassEvents and ObjectAttachmentEvents handler types but are different
        /// types. That is why the events above name those public types with their outer class.
        /// </summary>
        private delegate void OnAttachmentChangedEventHandler(IntPtr ipObj);

        private delegate void OnAttachmentCreatedEventHandler(IntPtr ipObj);

        private delegate void OnAttachmentDeletedEventHandler(IntPtr ipObj);

        private delegate void OnObjectChangedEventHandler(IntPtr ipObj, int eReason);

        private delegate void OnObjectCreatedEventHandler(IntPtr ipObj);

        private delegate void OnObjectDeletedEventHandler(IntPtr ipObj);

        private delegate void OnObjectsChangedEventHandler(IntPtr ipObj, int eReason);

        private delegate void OnObjectsCreatedEventHandler(IntPtr ipObj);

        private delegate void OnObjectsDeletedEventHandler(IntPtr ipObj);
    }
}
