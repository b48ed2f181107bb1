/*
 * Implements both ends of an Android Binder interface for a raw GNSS data logger. Subclasses of
 * the stub supply the eight operations and receive incoming calls through OnTransact, while Proxy
 * sends the same calls to a remote binder. Each call is identified by a Transaction constant, and
 * every request carries the descriptor token, which the stub checks. AsInterface returns the local
 * object for in-process binders and otherwise wraps the binder in a Proxy. Results other than bool
 * and string travel as IAlrinorResult binders and are turned back into objects through
 * IAlrinorResultStub.AsInterface.
 */
using System;

using Android.OS;

namespace Com.Alrinor.Renvirio.Gnss
{
    // Inherited from IAlrinorRawDataLogger.Stub
    abstract public class IAlrinorRawDataLoggerStub : Binder, global::Android.OS.IInterface, global::Android.Runtime.IJavaObject, IDisposable, Java.Interop.IJavaPeerable, IAlrinorRawDataLogger
    {
        /// <summary>
        /// Interface token written first in every proxy request and checked by EnforceInterface;
        /// both sides must use exactly the same string, or the call fails before any method runs.
        /// </summary>
        const String descriptor = "com.alrinor.renvirio.gnss.IAlrinorRawDataLogger";
        /// <summary>
        /// Transaction codes shared by the stub's switch and the proxy's Transact calls; both ends
        /// of a connection must map each method to the same number.
        /// </summary>
        internal const int TransactionIsLogging = 1;
        internal const int TransactionGetStorageName = 2;
        internal const int TransactionSetStorageName = 3;
        internal const int TransactionStartLogging = 4;
        internal const int TransactionStopLogging = 5;
        internal const int TransactionStartPointOccupation = 6;
        internal const int TransactionAbortPointOccupation = 7;
        internal const int TransactionStopPointOccupation = 8;

        public abstract bool IsLogging();
        public abstract String GetStorageName();
        public abstract IAlrinorResult SetStorageName(String strStorage);
        public abstract IAlrinorResult StartLogging();
        public abstract IAlrinorResult StopLogging();
        public abstract IAlrinorResult StartPointOccupation();
        public abstract IAlrinorResult AbortPointOccupation();
        public abstract IAlrinorResult StopPointOccupation(String strPointID);

        /// <summary>
        /// Registering this object under the descriptor is what lets QueryLocalInterface in
        /// AsInterface find it for callers in the same process.
        /// </summary>
        public IAlrinorRawDataLoggerStub()
        {
            AttachInterface(this, descriptor);
        }

        /// <summary>
        /// A null binder gives null. In the same process, QueryLocalInterface returns the
        /// registered stub, so calls skip marshalling entirely. Otherwise a new Proxy wraps the
        /// binder, and every call becomes a Transact.
        /// </summary>
        public static IAlrinorRawDataLogger AsInterface(IBinder binder)
        {
            if (binder == null)
                return null;
            
            global::Android.OS.IInterface iin = binder.QueryLocalInterface(descriptor);
            if (iin != null && (iin is IAlrinorRawDataLogger))
                return (IAlrinorRawDataLogger)iin;

            return new Proxy(binder);
        }

        /// <summary>
        /// The stub is itself a Binder, so it can be sent to other processes, for example through
        /// WriteStrongBinder.
        /// </summary>
        public IBinder AsBinder()
        {
            return this;
        }

        #region Overriden Method Transaction

        /// <summary>
        /// Each case checks the token, reads arguments in the order the proxy wrote them, calls the
        /// subclass, and writes a no-exception header before the result. This matches the proxy's
        /// ReadException-then-read order, so reordering either side corrupts the reply.
        /// </summary>
        protected override bool OnTransact(int code, Parcel data, Parcel reply, global::Android.OS.TransactionFlags flags)
        {
            switch (code)
            {
                case TransactionIsLogging:
                    {
                        // Throws if the request's token differs from descriptor, so a caller of a
                        // different interface cannot reach IsLogging.
                        data.EnforceInterface(descriptor);
                        bool _result = IsLogging();
                        reply.WriteNoException();
                        // Booleans travel as ints, true as 1 and false as 0; the proxy treats any
                        // non-zero value as true.
                        reply.WriteInt(_result == true ? 1 : 0);
                        return true;
                    }
                case TransactionGetStorageName:
                    {
                        data.EnforceInterface(descriptor);
                        String _result = this.GetStorageName();
                        reply.WriteNoException();
                        reply.WriteString(_result);
                        return true;
                    }
                case TransactionSetStorageName:
                    {
                        data.EnforceInterface(descriptor);
                        String strStorage = null;
                        strStorage = data.ReadString();
                        IAlrinorResult _result = this.SetStorageName(strStorage);
                        reply.WriteNoException();
                        // A null result is sent as a null binder instead of failing on AsBinder;
                        // the same rule holds in every case below that returns an IAlrinorResult.
                        reply.WriteStrongBinder(_result != null ? _result.AsBinder() : null);
                        return true;
                    }
                case TransactionStartLogging:
                    {
                        data.EnforceInterface(descriptor);
                        IAlrinorResult _result = this.StartLogging();
                        reply.WriteNoException();
                        reply.WriteStrongBinder(_result != null ? _result.AsBinder() : null);
                        return true;
                    }
                case TransactionStopLogging:
                    {
                        data.EnforceInterface(descriptor);
                        IAlrinorResult _result = this.StopLogging();
                        reply.WriteNoException();
                        reply.WriteStrongBinder(_result != null ? _result.AsBinder() : null);
                        return true;
                    }
                case TransactionStartPointOccupation:
                    {
                        data.EnforceInterface(descriptor);
                        IAlrinorResult _result = this.StartPointOccupation();
                        reply.WriteNoException();
                        reply.WriteStrongBinder(_result != null ? _result.AsBinder() : null);
                        return true;
                    }
                case TransactionAbortPointOccupation:
                    {
                        data.EnforceInterface(descriptor);
                        IAlrinorResult _result = this.AbortPointOccupation();
                        reply.WriteNoException();
                        reply.WriteStrongBinder(_result != null ? _result.AsBinder() : null);
                        return true;
                    }
                case TransactionStopPointOccupation:
                    {
                        data.EnforceInterface(descriptor);
                        String strPointID = null;
                        // Reads the single string argument written by the proxy's
                        // StopPointOccupation; a null ID written there arrives here as null.
                        strPointID = data.ReadString();
                        IAlrinorResult _result = this.StopPointOccupation(strPointID);
                        reply.WriteNoException();
                        reply.WriteStrongBinder(_result != null ? _result.AsBinder() : null);
                        return true;
                    }
                default:
                    {
                        // Answers the standard descriptor query that lets a remote caller learn
                        // which interface this binder implements.
                        if (code == BinderConsts.InterfaceTransaction)
                        { 
                            reply.WriteString(descriptor);
                            return true;
                        }
                    }
                    break;
            }
            // Unknown codes fall through to the base Binder handling.
            return base.OnTransact(code, data, reply, flags);
        }
        #endregion
        #region Autogenerated Proxy

        /// <summary>
        /// Client side used when the binder lives in another process. It holds nothing but the
        /// remote binder, so every method is a full synchronous round trip.
        /// </summary>
        public class Proxy : Java.Lang.Object, IAlrinorRawDataLogger
        {
            private IBinder remote;

            public Proxy(IBinder remote)
            {
                this.remote = remote;
            }

            public IBinder AsBinder()
            {
                return remote;
            }

            public String GetInterfaceDescriptor()
            {
                return descriptor;
            }

            public bool IsLogging()
            {
                // Every proxy method follows this pattern: obtain two parcels, write the token and
                // any arguments, call Transact with flags 0 so it waits for the reply, rethrow a
                // remote exception through ReadException, read the result, and recycle both
                // parcels in finally even when the call throws.
                Parcel _data = Parcel.Obtain();
                Parcel _reply = Parcel.Obtain();
                bool _result = false;
                try
                {
                    _data.WriteInterfaceToken(descriptor);

                    remote.Transact(TransactionIsLogging, _data, _reply, 0);
                    // Must come before reading the result, because the stub writes the exception
                    // header first.
                    _reply.ReadException();

                    // Reads the 1 or 0 written by OnTransact; for example, a reply of 1 gives
                    // true.
                    _result = _reply.ReadInt() != 0;
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            public String GetStorageName()
            {
                Parcel _data = Parcel.Obtain();
                Parcel _reply = Parcel.Obtain();
                String _result = null;
                try
                {
                    _data.WriteInterfaceToken(descriptor);

                    remote.Transact(TransactionGetStorageName, _data, _reply, 0);
                    _reply.ReadException();

                    _result = _reply.ReadString();
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            public IAlrinorResult SetStorageName(String strStorage)
            {
                Parcel _data = Parcel.Obtain();
                Parcel _reply = Parcel.Obtain();
                IAlrinorResult _result = null;
                try
                {
                    _data.WriteInterfaceToken(descriptor);
                    // The argument goes after the token, matching the stub's ReadString in its
                    // SetStorageName case.
                    _data.WriteString(strStorage);

                    remote.Transact(TransactionSetStorageName, _data, _reply, 0);
                    _reply.ReadException();

                    // Turns the returned binder back into an IAlrinorResult, local or proxied
                    // according to IAlrinorResultStub's own AsInterface.
                    _result = IAlrinorResultStub.AsInterface(_reply.ReadStrongBinder());
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            public IAlrinorResult StartLogging()
            {
                Parcel _data = Parcel.Obtain();
                Parcel _reply = Parcel.Obtain();
                IAlrinorResult _result = null;
                try
                {
                    _data.WriteInterfaceToken(descriptor);

                    remote.Transact(TransactionStartLogging, _data, _reply, 0);
                    _reply.ReadException();

                    _result = IAlrinorResultStub.AsInterface(_reply.ReadStrongBinder());
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            public IAlrinorResult StopLogging()
            {
                Parcel _data = Parcel.Obtain();
                Parcel _reply = Parcel.Obtain();
                IAlrinorResult _result = null;
                try
                {
                    _data.WriteInterfaceToken(descriptor);

                    remote.Transact(TransactionStopLogging, _data, _reply, 0);
                    _reply.ReadException();

                    _result = IAlrinorResultStub.AsInterface(_reply.ReadStrongBinder());
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            public IAlrinorResult StartPointOccupation()
            {
                Parcel _data = Parcel.Obtain();
                Parcel _reply = Parcel.Obtain();
                IAlrinorResult _result = null;
                try
                {
                    _data.WriteInterfaceToken(descriptor);

                    remote.Transact(TransactionStartPointOccupation, _data, _reply, 0);
                    _reply.ReadException();

                    _result = IAlrinorResultStub.AsInterface(_reply.ReadStrongBinder());
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            public IAlrinorResult AbortPointOccupation()
            {
                Parcel _data = Parcel.Obtain();
                Parcel _reply = Parcel.Obtain();
                IAlrinorResult _result = null;
                try
                {
                    _data.WriteInterfaceToken(descriptor);

                    remote.Transact(TransactionAbortPointOccupation, _data, _reply, 0);
                    _reply.ReadException();

                    _result = IAlrinorResultStub.AsInterface(_reply.ReadStrongBinder());
                }
                finally
                {
                    _reply.Recycle();
                    _data.Recycle();
                }
                return _result;
            }

            public IAlrinorResult StopPointOccupation(String strPointID)
            {
                Parcel _data = Parcel.Obtain();
                Parcel _reply = Parcel.Obtain();
                IAlrinorResult _result = null;
                try
                {
                    _data.WriteInterfaceToken(descriptor);
                    // The point ID is the only argument, and the stub reads it back with
                    // ReadString before calling StopPointOccupation.
                    _data.WriteString(strPointID);

                    remote.Transact(TransactionStopPointOccupation, _data, _reply, 0);
                    _reply.ReadException();

                    _result = IAlrinorResultStub.AsInterface(_reply.ReadStrongBinder());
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
}
