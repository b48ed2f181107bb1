/*
 * Carries calls between processes over Android Binder for three interfaces: a location service,
 * its event callbacks, and a position object held in one process. Each abstract Stub is the
 * receiving side: OnTransact matches the transaction code, checks the interface token, reads
 * arguments in a fixed order, calls the abstract method, and writes a no-exception marker plus any
 * result. Each nested Proxy is the calling side and writes the same token and arguments in the
 * same order before a blocking Transact. AsInterface picks the side a caller gets, so codes and
 * parcel layouts in a Stub and its Proxy must change together.
 */
using System;

namespace Com.Alrinor.Renvirio
{
    public abstract class IAlrinorLocationServiceStub : global::Android.OS.Binder, global::Android.OS.IInterface, global::Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable, IAlrinorLocationService
    {
        /// <summary>
        /// Interface token written first by every Proxy call and checked by every OnTransact case.
        /// It must equal the descriptor used by the peer in the other process, or EnforceInterface
        /// rejects every call.
        /// </summary>
        private const string descriptor = "com.alrinor.renvirio.IAlrinorLocationService";
        /// <summary>
        /// Codes start at 1, the first transaction code Binder leaves to applications. Each value
        /// is part of the contract with the other process, so renumbering or reordering them routes
        /// calls to the wrong method.
        /// </summary>
        internal const int TransactionIsLicensed = 1;
        internal const int TransactionAddServiceEventListener = 2;
        internal const int TransactionRemoveServiceEventListener = 3;
        internal const int TransactionGetCurrentPosition = 4;
        internal const int TransactionGetNewRawDataLogger = 5;
        internal const int TransactionAddNmeaMessageListener = 6;
        internal const int TransactionRemoveNmeaMessageListener = 7;
        internal const int TransactionAddPositionListener = 8;
        internal const int TransactionRemovePositionListener = 9;
        internal const int TransactionAddSatelliteSystemListener = 10;
        internal const int TransactionRemoveSatelliteSystemListener = 11;

        /// <summary>
        /// A service implementation fills in these methods. OnTransact calls them on the Binder
        /// threads of the service process for remote callers, so several calls can be running at
        /// once.
        /// </summary>
        public abstract bool IsLicensed();
        public abstract int AddServiceEventListener(global::Android.OS.IBinder binder);
        public abstract bool RemoveServiceEventListener(int token, global::Android.OS.IBinder binder);
        public abstract IAlrinorPosition GetCurrentPosition();
        public abstract Com.Alrinor.Renvirio.Gnss.IAlrinorRawDataLogger GetNewRawDataLogger();
        public abstract bool AddNmeaMessageListener(Com.Alrinor.Renvirio.Gnss.INmeaMessageListener listener);
        public abstract bool RemoveNmeaMessageListener(Com.Alrinor.Renvirio.Gnss.INmeaMessageListener listener);
        public abstract bool AddPositionListener(IAlrinorPositionListener listener);
        public abstract bool RemovePositionListener(IAlrinorPositionListener listener);
        public abstract bool AddSatelliteSystemListener(Com.Alrinor.Renvirio.Gnss.ISatelliteSystemListener listener);
        public abstract bool RemoveSatelliteSystemListener(Com.Alrinor.Renvirio.Gnss.ISatelliteSystemListener listener);

        #region transaction

        /// <summary>
        /// AttachInterface registers this object under the descriptor. That is what lets
        /// QueryLocalInterface in AsInterface return the object itself when caller and service
        /// share a process.
        /// </summary>
        public IAlrinorLocationServiceStub() { this.AttachInterface(this, IAlrinorLocationServiceStub.descriptor); }

        /// <summary>
        /// Returns null for a null binder. If the binder's local object is registered under the
        /// descriptor and implements the interface, it returns that object, and calls then run
        /// directly without parcels. Otherwise it returns a new Proxy, so two calls with the same
        /// remote binder give two distinct Proxy objects sharing one binder.
        /// </summary>
        public static IAlrinorLocationService AsInterface(global::Android.OS.IBinder binder)
        {
            if (binder == null)
            {
                return null;
            }
            global::Android.OS.IInterface iin = binder.QueryLocalInterface(descriptor);
            if (((iin != null) && ((iin is IAlrinorLocationService))))
            {
                return (IAlrinorLocationService)iin;
            }
            // Reached when QueryLocalInterface finds no local object, as for a binder from another
            // process. Every method on the result is then a transaction.
            return new IAlrinorLocationServiceStub.Proxy(binder);
        }

        /// <summary>
        /// A stub is its own binder, so passing it to another process hands over this very object.
        /// </summary>
        public global::Android.OS.IBinder AsBinder() { return this; }

        /// <summary>
        /// Runs for each incoming transaction. Every case checks the token first, then reads
        /// arguments in the order the Proxy wrote them, then writes the no-exception marker ahead
        /// of the result, which is the order the Proxy reads back. Returning true marks the code as
        /// handled.
        /// </summary>
        protected override bool OnTransact(int code, global::Android.OS.Parcel data, global::Android.OS.Parcel reply, global::Android.OS.TransactionFlags flags)
        {

            switch (code)
            {
                // Although listed first, the default branch runs only for codes no case matches.
                // The standard interface-descriptor query is answered with the descriptor, and any
                // other code breaks out to base.OnTransact.
                default:
                    if (code == global::Android.OS.BinderConsts.InterfaceTransaction)
                    {
                        reply.WriteString(IAlrinorLocationServiceStub.descriptor);
                        return true;
                    }
                    break;
                case TransactionIsLicensed:
                    // EnforceInterface reads the token the Proxy wrote and throws when it differs
                    // from the descriptor, so a parcel meant for another interface never reaches
                    // IsLicensed.
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    bool licensed = IsLicensed();
                    reply.WriteNoException();
                    // Booleans cross as ints, 1 or 0, and the Proxy reads any non-zero value back
                    // as true.
                    reply.WriteInt(((licensed) ? (1) : (0)));
                    return true;
                case TransactionAddServiceEventListener:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    global::Android.OS.IBinder listenerBinder = null;
                    // This listener stays a raw IBinder, unlike the typed listeners below, and
                    // goes to the implementation unwrapped.
                    listenerBinder = data.ReadStrongBinder();
                    int token = AddServiceEventListener(listenerBinder);
                    reply.WriteNoException();
                    // The int from the implementation is returned unchanged.
                    // RemoveServiceEventListener takes an int and a binder in the same shape.
                    reply.WriteInt(token);
                    return true;
                case TransactionRemoveServiceEventListener:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    int tokenToRemove = 0;
                    // Token before binder, because the Proxy writes them in that order; reading
                    // them the other way round would misread the parcel.
                    tokenToRemove = data.ReadInt();
                    global::Android.OS.IBinder listenerBinderToRemove = null;
                    listenerBinderToRemove = data.ReadStrongBinder();
                    bool listenerBinderRemoved = RemoveServiceEventListener(tokenToRemove, listenerBinderToRemove);
                    reply.WriteNoException();
                    reply.WriteInt(((listenerBinderRemoved) ? (1) : (0)));
                    return true;
                case TransactionGetCurrentPosition:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    IAlrinorPosition position = this.GetCurrentPosition();
                    reply.WriteNoException();
                    // The position is returned as a binder, not as values, so every getter the
                    // caller uses later is another transaction into this process. A null position
                    // is sent as a null binder.
                    reply.WriteStrongBinder((position != null) ? (position.AsBinder()) : (null));
                    return true;
                case TransactionGetNewRawDataLogger:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    Com.Alrinor.Renvirio.Gnss.IAlrinorRawDataLogger rawDataLogger = this.GetNewRawDataLogger();
                    reply.WriteNoException();
                    // Same shape as the position: a null logger goes out as a null binder,
                    // otherwise the logger's own binder is returned for the caller to wrap.
                    reply.WriteStrongBinder((rawDataLogger != null) ? (rawDataLogger.AsBinder()) : (null));
                    return true;
                case TransactionAddNmeaMessageListener:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    Com.Alrinor.Renvirio.Gnss.INmeaMessageListener nmeaListener = null;
                    // The incoming binder is wrapped by the NMEA listener's own stub, so the
                    // implementation receives a typed listener and not a raw binder.
                    nmeaListener = Com.Alrinor.Renvirio.Gnss.INmeaMessageListenerStub.AsInterface(data.ReadStrongBinder());
                    bool nmeaListenerAdded = AddNmeaMessageListener(nmeaListener);
                    reply.WriteNoException();
                    reply.WriteInt(((nmeaListenerAdded) ? (1) : (0)));
                    return true;
                case TransactionRemoveNmeaMessageListener:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    Com.Alrinor.Renvirio.Gnss.INmeaMessageListener nmeaListenerToRemove = null;
                    nmeaListenerToRemove = Com.Alrinor.Renvirio.Gnss.INmeaMessageListenerStub.AsInterface(data.ReadStrongBinder());
                    bool nmeaListenerRemoved = RemoveNmeaMessageListener(nmeaListenerToRemove);
                    reply.WriteNoException();
                    reply.WriteInt(((nmeaListenerRemoved) ? (1) : (0)));
                    return true;
                // Position and satellite listener add and remove repeat the NMEA pattern. Each
                // reads one binder, wraps it with that listener's stub, and replies with 1 or 0
                // from the implementation.
                case TransactionAddPositionListener:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    IAlrinorPositionListener positionListener = null;
                    positionListener = IAlrinorPositionListenerStub.AsInterface(data.ReadStrongBinder());
                    bool positionListenerAdded = AddPositionListener(positionListener);
                    reply.WriteNoException();
                    reply.WriteInt(((positionListenerAdded) ? (1) : (0)));
                    return true;
                case TransactionRemovePositionListener:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    IAlrinorPositionListener positionListenerToRemove = null;
                    positionListenerToRemove = IAlrinorPositionListenerStub.AsInterface(data.ReadStrongBinder());
                    bool positionListenerRemoved = RemovePositionListener(positionListenerToRemove);
                    reply.WriteNoException();
                    reply.WriteInt(((positionListenerRemoved) ? (1) : (0)));
                    return true;
                case TransactionAddSatelliteSystemListener:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    Com.Alrinor.Renvirio.Gnss.ISatelliteSystemListener satelliteListener = null;
                    satelliteListener = Com.Alrinor.Renvirio.Gnss.ISatelliteSystemListenerStub.AsInterface(data.ReadStrongBinder());
                    bool satelliteListenerAdded = AddSatelliteSystemListener(satelliteListener);
                    reply.WriteNoException();
                    reply.WriteInt(((satelliteListenerAdded) ? (1) : (0)));
                    return true;
                case TransactionRemoveSatelliteSystemListener:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    Com.Alrinor.Renvirio.Gnss.ISatelliteSystemListener satelliteListenerToRemove = null;
                    satelliteListenerToRemove = Com.Alrinor.Renvirio.Gnss.ISatelliteSystemListenerStub.AsInterface(data.ReadStrongBinder());
                    bool satelliteListenerRemoved = RemoveSatelliteSystemListener(satelliteListenerToRemove);
                    reply.WriteNoException();
                    reply.WriteInt(((satelliteListenerRemoved) ? (1) : (0)));
                    return true;
            }
            // Codes left unhandled above reach the Binder base class, which handles its own system
            // codes and reports the rest as unhandled.
            return base.OnTransact(code,data, reply,flags);
        }

        /// <summary>
        /// Client side of the service. Each interface call becomes one blocking Transact on the
        /// wrapped binder, and the Proxy keeps no other state, so every result comes from the
        /// service at the time of the call.
        /// </summary>
        public class Proxy : Java.Lang.Object, IAlrinorLocationService, global::Android.OS.IInterface, global::Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
        {
            /// <summary>
            /// The service's binder as given to AsInterface. It is set once in the constructor and
            /// never replaced.
            /// </summary>
            private global::Android.OS.IBinder remote;

            public Proxy(global::Android.OS.IBinder remote) { this.remote = remote; }

            public global::Android.OS.IBinder AsBinder() { return remote; }

            /// <summary>
            /// Returns the local descriptor constant; nothing is read from the remote binder.
            /// </summary>
            public string GetInterfaceDescriptor() { return IAlrinorLocationServiceStub.descriptor; }

            /// <summary>
            /// Every Proxy method follows this shape. It takes two pooled parcels, writes the token
            /// and any arguments, and calls Transact with flags 0 so the call blocks until
            /// OnTransact returns. ReadException rethrows an exception the service sent back, then
            /// the result is read, and finally both parcels are recycled, even when Transact or
            /// ReadException throws.
            /// </summary>
            public bool IsLicensed()
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                bool _result = false;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorLocationServiceStub.descriptor);
                    this.remote.Transact(IAlrinorLocationServiceStub.TransactionIsLicensed, _data, _reply, 0);
                    // Must run before the result is read. The stub writes its marker first, so
                    // reading an int straight away would consume the marker instead of the 1 or 0
                    // that follows it.
                    _reply.ReadException();
                    // 0 gives false and any other int true, matching the stub's 1-or-0 write.
                    _result = (0 != _reply.ReadInt());
                }
                finally
                {
                    // Recycling returns both parcels to the pool and they must not be used
                    // afterwards, which is why the value was copied into _result inside try.
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            /// <summary>
            /// The binder is written as given. A null binder goes out as a null reference, and
            /// ReadStrongBinder returns null for it on the other side.
            /// </summary>
            public int AddServiceEventListener(global::Android.OS.IBinder binder)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                int _result = 0;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorLocationServiceStub.descriptor);
                    _data.WriteStrongBinder(binder);
                    this.remote.Transact(IAlrinorLocationServiceStub.TransactionAddServiceEventListener, _data, _reply, 0);
                    _reply.ReadException();
                    // The service's int comes back unchanged; it is the value
                    // RemoveServiceEventListener later takes together with the same binder.
                    _result = _reply.ReadInt();
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            public bool RemoveServiceEventListener(int token, global::Android.OS.IBinder binder)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                bool _result = false;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorLocationServiceStub.descriptor);
                    // Token first, binder second, matching the ReadInt then ReadStrongBinder order
                    // in OnTransact.
                    _data.WriteInt(token);
                    _data.WriteStrongBinder(binder);
                    this.remote.Transact(IAlrinorLocationServiceStub.TransactionRemoveServiceEventListener, _data, _reply, 0);
                    _reply.ReadException();
                    _result = (0 != _reply.ReadInt());
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            /// <summary>
            /// Returns a live handle rather than a snapshot. IAlrinorPositionStub.AsInterface gives
            /// the service's own object when it lives in this process, a Proxy otherwise, and null
            /// when the service returned none. With a Proxy, reading X, Y and Z costs three more
            /// transactions.
            /// </summary>
            public IAlrinorPosition GetCurrentPosition()
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                IAlrinorPosition _result = null;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorLocationServiceStub.descriptor);
                    this.remote.Transact(IAlrinorLocationServiceStub.TransactionGetCurrentPosition, _data, _reply, 0);
                    _reply.ReadException();
                    _result = Com.Alrinor.Renvirio.IAlrinorPositionStub.AsInterface(_reply.ReadStrongBinder());
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            /// <summary>
            /// Like GetCurrentPosition, the logger arrives as a binder wrapped by its stub's
            /// AsInterface. Whether repeated calls share one logger is up to the service
            /// implementation.
            /// </summary>
            public Com.Alrinor.Renvirio.Gnss.IAlrinorRawDataLogger GetNewRawDataLogger()
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                Com.Alrinor.Renvirio.Gnss.IAlrinorRawDataLogger _result = null;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorLocationServiceStub.descriptor);
                    this.remote.Transact(IAlrinorLocationServiceStub.TransactionGetNewRawDataLogger, _data, _reply, 0);
                    _reply.ReadException();
                    _result = Com.Alrinor.Renvirio.Gnss.IAlrinorRawDataLoggerStub.AsInterface(_reply.ReadStrongBinder());
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            public bool AddNmeaMessageListener(Com.Alrinor.Renvirio.Gnss.INmeaMessageListener listener)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                bool _result = false;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorLocationServiceStub.descriptor);
                    // A null listener goes out as a null binder. Otherwise the listener's own
                    // binder is sent, so the service calls back into this very object and not into
                    // a copy of it.
                    _data.WriteStrongBinder((listener != null) ? (listener.AsBinder()) : (null));
                    this.remote.Transact(IAlrinorLocationServiceStub.TransactionAddNmeaMessageListener, _data, _reply, 0);
                    _reply.ReadException();
                    _result = (0 != _reply.ReadInt());
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            public bool RemoveNmeaMessageListener(Com.Alrinor.Renvirio.Gnss.INmeaMessageListener listener)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                bool _result = false;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorLocationServiceStub.descriptor);
                    // Sends the listener's binder, the same binder the add call sent for the same
                    // listener object, so the service side receives the same binder as before.
                    _data.WriteStrongBinder((listener != null) ? (listener.AsBinder()) : (null));
                    this.remote.Transact(IAlrinorLocationServiceStub.TransactionRemoveNmeaMessageListener, _data, _reply, 0);
                    _reply.ReadException();
                    _result = (0 != _reply.ReadInt());
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            /// <summary>
            /// Same layout as AddNmeaMessageListener under the position-listener code; on the
            /// service side IAlrinorPositionListenerStub wraps the binder.
            /// </summary>
            public bool AddPositionListener(IAlrinorPositionListener listener)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                bool _result = false;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorLocationServiceStub.descriptor);
                    _data.WriteStrongBinder((listener != null) ? (listener.AsBinder()) : (null));
                    this.remote.Transact(IAlrinorLocationServiceStub.TransactionAddPositionListener, _data, _reply, 0);
                    _reply.ReadException();
                    _result = (0 != _reply.ReadInt());
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            /// <summary>
            /// Pairs with AddPositionListener: pass the listener object that was added so the same
            /// binder reaches the service.
            /// </summary>
            public bool RemovePositionListener(IAlrinorPositionListener listener)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                bool _result = false;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorLocationServiceStub.descriptor);
                    _data.WriteStrongBinder((listener != null) ? (listener.AsBinder()) : (null));
                    this.remote.Transact(IAlrinorLocationServiceStub.TransactionRemovePositionListener, _data, _reply, 0);
                    _reply.ReadException();
                    _result = (0 != _reply.ReadInt());
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            /// <summary>
            /// Same layout as the NMEA add, under the satellite-system code; on the service side
            /// ISatelliteSystemListenerStub wraps the binder.
            /// </summary>
            public bool AddSatelliteSystemListener(Com.Alrinor.Renvirio.Gnss.ISatelliteSystemListener listener)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                bool _result = false;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorLocationServiceStub.descriptor);
                    _data.WriteStrongBinder((listener != null) ? (listener.AsBinder()) : (null));
                    this.remote.Transact(IAlrinorLocationServiceStub.TransactionAddSatelliteSystemListener, _data, _reply, 0);
                    _reply.ReadException();
                    _result = (0 != _reply.ReadInt());
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            /// <summary>
            /// Pairs with AddSatelliteSystemListener; the reply is the marker followed by one int.
            /// </summary>
            public bool RemoveSatelliteSystemListener(Com.Alrinor.Renvirio.Gnss.ISatelliteSystemListener listener)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                bool _result = false;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorLocationServiceStub.descriptor);
                    _data.WriteStrongBinder((listener != null) ? (listener.AsBinder()) : (null));
                    this.remote.Transact(IAlrinorLocationServiceStub.TransactionRemoveSatelliteSystemListener, _data, _reply, 0);
                    _reply.ReadException();
                    // Every listener add and remove reply ends with one int, read here as true
                    // when it is non-zero.
                    _result = (0 != _reply.ReadInt());
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }
        }

        #endregion
    }

    /// <summary>
    /// Receiving side for NMEA, position and satellite events. A subclass implements the three
    /// callbacks, and its AsBinder result is the binder handed to whoever sends the events. The
    /// events Proxy then calls arrive through OnTransact.
    /// </summary>
    public abstract class IAlrinorLocationServiceEventsStub : global::Android.OS.Binder, global::Android.OS.IInterface, global::Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable, IAlrinorLocationServiceEvents
    {
        private const string descriptor = "com.alrinor.renvirio.IAlrinorLocationServiceEvents";
        /// <summary>
        /// These codes also start at 1. They do not clash with the service codes because each
        /// descriptor has its own code space, checked by EnforceInterface.
        /// </summary>
        internal const int TransactionOnNMEAMessage = 1;
        internal const int TransactionOnPositionChanged = 2;
        internal const int TransactionOnSatellitesChanged = 3;

        /// <summary>
        /// The callbacks return nothing, yet each is still a two-way transaction, so the sender
        /// waits until the callback returns.
        /// </summary>
        public abstract void OnNMEAMessage(string nmeaMsg);
        public abstract void OnPositionChanged(double latitude, double longitude, double altitude, float speed, float bearing, float accuracy);
        public abstract void OnSatellitesChanged(int svCount, int[] prns, float[] snrs, float[] elevations, float[] azimuths, int ephemerisMask, int almanacMask, int usedInFixMask);

        #region transaction

        public IAlrinorLocationServiceEventsStub() { this.AttachInterface(this, IAlrinorLocationServiceEventsStub.descriptor); }

        public static IAlrinorLocationServiceEvents AsInterface(global::Android.OS.IBinder binder) {
            if ((binder == null)) { return null; }
            global::Android.OS.IInterface iin = binder.QueryLocalInterface(descriptor);
            if (((iin != null) && (iin is IAlrinorLocationServiceEvents)))
            { return ((IAlrinorLocationServiceEvents)(iin)); }
            return new IAlrinorLocationServiceEventsStub.Proxy(binder);
        }

        public global::Android.OS.IBinder AsBinder() { return this; }

        /// <summary>
        /// Each event case reads its arguments, runs the callback, and writes only the no-exception
        /// marker. The sender's Proxy therefore returns only after the callback has finished here.
        /// </summary>
        protected override bool OnTransact(int code, global::Android.OS.Parcel data, global::Android.OS.Parcel reply, global::Android.OS.TransactionFlags flags)
        {
            switch (code)
            {
                default:
                    if (code == global::Android.OS.BinderConsts.InterfaceTransaction)
                    {
                        reply.WriteString(IAlrinorLocationServiceEventsStub.descriptor);
                        return true;
                    }
                    break;
                case TransactionOnNMEAMessage:
                    data.EnforceInterface(IAlrinorLocationServiceEventsStub.descriptor);
                    string nmeaMsg = null;
                    // A null string written by the Proxy is read back as null, so OnNMEAMessage
                    // can receive null.
                    nmeaMsg = data.ReadString();
                    this.OnNMEAMessage(nmeaMsg);
                    reply.WriteNoException();
                    return true;
                case TransactionOnPositionChanged:
                    data.EnforceInterface(IAlrinorLocationServiceEventsStub.descriptor);

                    // Three doubles then three floats, in exactly the order the Proxy writes them.
                    // Reading a float where a double was written would shift every later value,
                    // for example speed would come from part of altitude's bytes.
                    double latitude = 0;
                    latitude = data.ReadDouble();

                    double longitude = 0;
                    longitude = data.ReadDouble();

                    double altitude = 0;
                    altitude = data.ReadDouble();

                    float speed = 0;
                    speed = data.ReadFloat();

                    float bearing = 0;
                    bearing = data.ReadFloat();

                    float accuracy = 0;
                    accuracy = data.ReadFloat();

                    this.OnPositionChanged(latitude, longitude, altitude, speed, bearing, accuracy);
                    reply.WriteNoException();
                    return true;
                case TransactionOnSatellitesChanged:
                    data.EnforceInterface(IAlrinorLocationServiceEventsStub.descriptor);
                    int svCount = 0;
                    svCount = data.ReadInt();
                    int[] prns = null;
                    // CreateIntArray and CreateFloatArray read the length prefix that the write
                    // side puts before each array and return null for a null array. svCount
                    // arrives as a separate int and is not compared with any array length here.
                    prns = data.CreateIntArray();
                    float[] snrs = null;
                    snrs = data.CreateFloatArray();
                    float[] elevations = null;
                    elevations = data.CreateFloatArray();
                    float[] azimuths = null;
                    azimuths = data.CreateFloatArray();
                    int ephemerisMask = 0;
                    // The three masks follow the arrays as plain ints and are passed on exactly as
                    // written.
                    ephemerisMask = data.ReadInt();
                    int almanacMask = 0;
                    almanacMask = data.ReadInt();
                    int usedInFixMask = 0;
                    usedInFixMask = data.ReadInt();
                    this.OnSatellitesChanged(svCount, prns, snrs, elevations, azimuths, ephemerisMask, almanacMask, usedInFixMask);
                    reply.WriteNoException();
                    return true;
            }
            return base.OnTransact(code, data, reply, flags);
        }

        /// <summary>
        /// Sending side for events. Each method is a synchronous Transact with flags 0, so a slow
        /// callback in the receiving process holds the sending thread until it returns.
        /// </summary>
        public class Proxy : Java.Lang.Object, IAlrinorLocationServiceEvents, global::Android.OS.IInterface, global::Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
        {
            private global::Android.OS.IBinder remote;
            public Proxy(global::Android.OS.IBinder remote) { this.remote = remote; }

            public global::Android.OS.IBinder AsBinder() { return remote; }

            /// <summary>
            /// Returns the events descriptor constant; nothing is read from the receiver.
            /// </summary>
            public string GetInterfaceDescriptor() { return IAlrinorLocationServiceEventsStub.descriptor; }

            public void OnNMEAMessage(string nmeaMsg)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                try
                {
                    _data.WriteInterfaceToken(IAlrinorLocationServiceEventsStub.descriptor);
                    // WriteString handles null, which the stub reads back as null.
                    _data.WriteString(nmeaMsg);
                    this.remote.Transact(IAlrinorLocationServiceEventsStub.TransactionOnNMEAMessage, _data, _reply, 0);
                    _reply.ReadException();
                }
                finally { _reply.Recycle(); _data.Recycle(); }
            }

            public void OnPositionChanged(double latitude, double longitude, double altitude, float speed, float bearing, float accuracy)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                try
                {
                    // The order double, double, double, float, float, float must match the stub's
                    // reads exactly. Changing a parameter's type on one side only corrupts every
                    // later field.
                    _data.WriteInterfaceToken(IAlrinorLocationServiceEventsStub.descriptor);
                    _data.WriteDouble(latitude);
                    _data.WriteDouble(longitude);
                    _data.WriteDouble(altitude);
                    _data.WriteFloat(speed);
                    _data.WriteFloat(bearing);
                    _data.WriteFloat(accuracy);
                    this.remote.Transact(IAlrinorLocationServiceEventsStub.TransactionOnPositionChanged, _data, _reply, 0);
                    _reply.ReadException();
                }
                finally  {  _reply.Recycle();  _data.Recycle();  }
            }

            /// <summary>
            /// Arrays are written length-first by WriteIntArray and WriteFloatArray, and null
            /// arrays are written so that the reading side gets null back. The stub reads the
            /// fields in this exact sequence.
            /// </summary>
            public void OnSatellitesChanged(int svCount, int[] prns, float[] snrs, float[] elevations, float[] azimuths, int ephemerisMask, int almanacMask, int usedInFixMask)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                try
                {
                    _data.WriteInterfaceToken(IAlrinorLocationServiceEventsStub.descriptor);
                    _data.WriteInt(svCount);
                    _data.WriteIntArray(prns);
                    _data.WriteFloatArray(snrs);
                    _data.WriteFloatArray(elevations);
                    _data.WriteFloatArray(azimuths);
                    _data.WriteInt(ephemerisMask);
                    _data.WriteInt(almanacMask);
                    _data.WriteInt(usedInFixMask);
                    this.remote.Transact(IAlrinorLocationServiceEventsStub.TransactionOnSatellitesChanged, _data, _reply, 0);
                    _reply.ReadException();
                }
                finally { _reply.Recycle(); _data.Recycle(); }
            }
        }
        #endregion
    }

    /// <summary>
    /// Receiving side of a position object held in one process and read or changed from others. The
    /// owner subclasses this stub, and other processes reach it through Proxy, where each getter
    /// and setter is its own transaction.
    /// </summary>
    public abstract class IAlrinorPositionStub : global::Android.OS.Binder, global::Android.OS.IInterface, global::Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable, IAlrinorPosition
    {
        private const string descriptor = "com.alrinor.renvirio.IAlrinorPosition";
        /// <summary>
        /// Getters and setters alternate from 1 to 12, and SetCoordinates is 13. Each pair must
        /// keep the same numbers as the peer.
        /// </summary>
        internal const int TransactionGetX = 1;
        internal const int TransactionSetX = 2;
        internal const int TransactionGetY = 3;
        internal const int TransactionSetY = 4;
        internal const int TransactionGetZ = 5;
        internal const int TransactionSetZ = 6;
        internal const int TransactionGetPositionType = 7;
        internal const int TransactionSetPositionType = 8;
        internal const int TransactionGetPositionAccuracy = 9;
        internal const int TransactionSetPositionAccuracy = 10;
        internal const int TransactionGetHeightAccuracy = 11;
        internal const int TransactionSetHeightAccuracy = 12;
        internal const int TransactionSetCoordinates = 13;

        public abstract double GetX();
        public abstract void SetX(double dX);
        public abstract double GetY();
        public abstract void SetY(double dY);
        public abstract double GetZ();
        public abstract void SetZ(double dZ);
        public abstract int GetPositionType();
        public abstract void SetPositionType(int PosType);
        public abstract double GetPositionAccuracy();
        public abstract void SetPositionAccuracy(double dAccuracy);
        public abstract double GetHeightAccuracy();
        public abstract void SetHeightAccuracy(double dAccuracy);
        public abstract void SetCoordinates(double dX, double dY, double dZ);

        #region transaction

        /// <summary>
        /// Registers this object under the position descriptor so AsInterface in the same process
        /// returns it directly.
        /// </summary>
        public IAlrinorPositionStub() { this.AttachInterface(this, IAlrinorPositionStub.descriptor); }

        /// <summary>
        /// GetCurrentPosition in the location Proxy uses this to wrap the returned binder. A binder
        /// whose object is in this process gives the object back, so getters run without parcels,
        /// while a remote binder gets a new Proxy on each call.
        /// </summary>
        public static IAlrinorPosition AsInterface(global::Android.OS.IBinder binder) {
            if ((binder == null)) { return null; }
            global::Android.OS.IInterface iin = binder.QueryLocalInterface(IAlrinorPositionStub.descriptor);
            if (((iin != null) && ((iin is IAlrinorPosition))))
            { return ((IAlrinorPosition)(iin)); }
            return new IAlrinorPositionStub.Proxy(binder);
        }


        /// <summary>
        /// The stub is its own binder; GetCurrentPosition in the service stub sends this object's
        /// binder to the caller.
        /// </summary>
        public global::Android.OS.IBinder AsBinder() {  return this;  }

        /// <summary>
        /// Getters write the marker then the value. Setters read one value, apply it, and write
        /// only the marker, so a setter's Proxy returns only after the value has been applied here.
        /// </summary>
        protected override bool OnTransact(int code, global::Android.OS.Parcel data, global::Android.OS.Parcel reply, global::Android.OS.TransactionFlags flags)
        {
            switch (code)
            {
                default:
                    if (code == global::Android.OS.BinderConsts.InterfaceTransaction)
                    {
                        reply.WriteString(IAlrinorPositionStub.descriptor);
                        return true;
                    }
                    break;
                case TransactionGetX:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    // Each getter case reads no arguments; only the token check comes before the
                    // call.
                    double x = this.GetX();
                    reply.WriteNoException();
                    reply.WriteDouble(x);
                    return true;
                case TransactionSetX:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double newX = 0;
                    newX = data.ReadDouble();
                    this.SetX(newX);
                    reply.WriteNoException();
                    return true;
                case TransactionGetY:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double y = this.GetY();
                    reply.WriteNoException();
                    reply.WriteDouble(y);
                    return true;
                case TransactionSetY:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double newY = 0;
                    newY = data.ReadDouble();
                    this.SetY(newY);
                    reply.WriteNoException();
                    return true;
                case TransactionGetZ:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double z = this.GetZ();
                    reply.WriteNoException();
                    reply.WriteDouble(z);
                    return true;
                case TransactionSetZ:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double newZ = 0;
                    newZ = data.ReadDouble();
                    this.SetZ(newZ);
                    reply.WriteNoException();
                    return true;
                case TransactionGetPositionType:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    int positionType = this.GetPositionType();
                    reply.WriteNoException();
                    reply.WriteInt(positionType);
                    return true;
                case TransactionSetPositionType:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    int newPositionType = 0;
                    // The position type travels as a plain int whose meaning is set by the
                    // implementation. It is passed through unchanged.
                    newPositionType = data.ReadInt();
                    this.SetPositionType(newPositionType);
                    reply.WriteNoException();
                    return true;
                case TransactionGetPositionAccuracy:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double positionAccuracy = this.GetPositionAccuracy();
                    reply.WriteNoException();
                    reply.WriteDouble(positionAccuracy);
                    return true;
                case TransactionSetPositionAccuracy:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double newPositionAccuracy = 0;
                    newPositionAccuracy = data.ReadDouble();
                    this.SetPositionAccuracy(newPositionAccuracy);
                    reply.WriteNoException();
                    return true;
                case TransactionGetHeightAccuracy:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double heightAccuracy = this.GetHeightAccuracy();
                    reply.WriteNoException();
                    reply.WriteDouble(heightAccuracy);
                    return true;
                case TransactionSetHeightAccuracy:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double newHeightAccuracy = 0;
                    newHeightAccuracy = data.ReadDouble();
                    this.SetHeightAccuracy(newHeightAccuracy);
                    reply.WriteNoException();
                    return true;
                // One transaction carries all three coordinates, read in X, Y, Z order. Compared
                // with SetX, SetY and SetZ, that is one round trip instead of three, and the
                // implementation receives all three values in one call.
                case TransactionSetCoordinates:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double coordX = 0;
                    coordX = data.ReadDouble();
                    double coordY = 0;
                    coordY = data.ReadDouble();
                    double coordZ = 0;
                    coordZ = data.ReadDouble();
                    this.SetCoordinates(coordX, coordY, coordZ);
                    reply.WriteNoException();
                    return true;
            }
            // Unhandled codes go to the Binder base class.
            return base.OnTransact(code, data, reply, flags);
        }

        /// <summary>
        /// Client side of a remote position. It keeps only the binder, so each getter returns the
        /// remote value at the moment of that call.
        /// </summary>
        public class Proxy : Java.Lang.Object, IAlrinorPosition, global::Android.OS.IInterface, global::Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
        {
            private global::Android.OS.IBinder remote;
            public Proxy(global::Android.OS.IBinder remote) { this.remote = remote; }

            public global::Android.OS.IBinder AsBinder() { return remote; }

            public string GetInterfaceDescriptor() { return IAlrinorPositionStub.descriptor; }

            /// <summary>
            /// Each getter is a full blocking transaction. Reading X, Y and Z this way takes three
            /// round trips, and the three values are taken at three separate moments on the owning
            /// side.
            /// </summary>
            public double GetX() {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                double _result = 0;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorPositionStub.descriptor);
                    this.remote.Transact(IAlrinorPositionStub.TransactionGetX, _data, _reply, 0);
                    _reply.ReadException();
                    // The value follows the marker that ReadException consumed.
                    _result = _reply.ReadDouble();
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            /// <summary>
            /// Returns only after the stub has applied the value and written its marker.
            /// </summary>
            public void SetX(double dX)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                try
                {
                    _data.WriteInterfaceToken(IAlrinorPositionStub.descriptor);
                    _data.WriteDouble(dX);
                    this.remote.Transact(IAlrinorPositionStub.TransactionSetX, _data, _reply, 0);
                    _reply.ReadException();
                }
                finally { _reply.Recycle(); _data.Recycle(); }
            }

            public double GetY()
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                double _result = 0;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorPositionStub.descriptor);
                    this.remote.Transact(IAlrinorPositionStub.TransactionGetY, _data, _reply, 0);
                    _reply.ReadException();
                    _result = _reply.ReadDouble();
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            public void SetY(double dY)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                try
                {
                    _data.WriteInterfaceToken(IAlrinorPositionStub.descriptor);
                    _data.WriteDouble(dY);
                    this.remote.Transact(IAlrinorPositionStub.TransactionSetY, _data, _reply, 0);
                    _reply.ReadException();
                }
                finally { _reply.Recycle(); _data.Recycle(); }
            }

            public double GetZ()
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                double _result = 0;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorPositionStub.descriptor);
                    this.remote.Transact(IAlrinorPositionStub.TransactionGetZ, _data, _reply, 0);
                    _reply.ReadException();
                    _result = _reply.ReadDouble();
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            public void SetZ(double dZ)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                try
                {
                    _data.WriteInterfaceToken(IAlrinorPositionStub.descriptor);
                    _data.WriteDouble(dZ);
                    this.remote.Transact(IAlrinorPositionStub.TransactionSetZ, _data, _reply, 0);
                    _reply.ReadException();
                }
                finally { _reply.Recycle(); _data.Recycle(); }
            }

            /// <summary>
            /// The int is returned as the implementation gave it.
            /// </summary>
            public int GetPositionType()
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                int _result = 0;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorPositionStub.descriptor);
                    this.remote.Transact(IAlrinorPositionStub.TransactionGetPositionType, _data, _reply, 0);
                    _reply.ReadException();
                    _result = _reply.ReadInt();
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            /// <summary>
            /// Sends the int unchanged; the stub passes it straight to SetPositionType.
            /// </summary>
            public void SetPositionType(int PosType)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                try
                {
                    _data.WriteInterfaceToken(IAlrinorPositionStub.descriptor);
                    _data.WriteInt(PosType);
                    this.remote.Transact(IAlrinorPositionStub.TransactionSetPositionType, _data, _reply, 0);
                    _reply.ReadException();
                }
                finally { _reply.Recycle(); _data.Recycle(); }
            }

            /// <summary>
            /// Same shape as GetX under the position-accuracy code.
            /// </summary>
            public double GetPositionAccuracy()
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                double _result = 0;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorPositionStub.descriptor);
                    this.remote.Transact(IAlrinorPositionStub.TransactionGetPositionAccuracy, _data, _reply, 0);
                    _reply.ReadException();
                    _result = _reply.ReadDouble();
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            public void SetPositionAccuracy(double dAccuracy)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                try
                {
                    _data.WriteInterfaceToken(IAlrinorPositionStub.descriptor);
                    _data.WriteDouble(dAccuracy);
                    this.remote.Transact(IAlrinorPositionStub.TransactionSetPositionAccuracy, _data, _reply, 0);
                    _reply.ReadException();
                }
                finally { _reply.Recycle(); _data.Recycle(); }
            }

            /// <summary>
            /// Same shape as GetX under the height-accuracy code.
            /// </summary>
            public double GetHeightAccuracy()
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                double _result = 0;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorPositionStub.descriptor);
                    this.remote.Transact(IAlrinorPositionStub.TransactionGetHeightAccuracy, _data, _reply, 0);
                    _reply.ReadException();
                    _result = _reply.ReadDouble();
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            public void SetHeightAccuracy(double dAccuracy)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                try
                {
                    _data.WriteInterfaceToken(IAlrinorPositionStub.descriptor);
                    _data.WriteDouble(dAccuracy);
                    this.remote.Transact(IAlrinorPositionStub.TransactionSetHeightAccuracy, _data, _reply, 0);
                    _reply.ReadException();
                }
                finally { _reply.Recycle(); _data.Recycle(); }
            }

            /// <summary>
            /// Writes X, Y and Z in the order the stub reads them. Setting all three here takes one
            /// transaction, where SetX, SetY and SetZ take three.
            /// </summary>
            public void SetCoordinates(double dX, double dY, double dZ)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                try
                {
                    _data.WriteInterfaceToken(IAlrinorPositionStub.descriptor);
                    _data.WriteDouble(dX);
                    _data.WriteDouble(dY);
                    _data.WriteDouble(dZ);
                    this.remote.Transact(IAlrinorPositionStub.TransactionSetCoordinates, _data, _reply, 0);
                    // No result follows the marker; ReadException only rethrows an exception the
                    // stub sent back.
                    _reply.ReadException();
                }
                finally  { _reply.Recycle(); _data.Recycle(); }
            }
        }

        #endregion
    }
}
