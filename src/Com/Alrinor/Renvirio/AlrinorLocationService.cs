using System;

namespace Com.Alrinor.Renvirio
{
    public abstract class IAlrinorLocationServiceStub : global::Android.OS.Binder, global::Android.OS.IInterface, global::Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable, IAlrinorLocationService
    {
        private const string descriptor = "com.alrinor.renvirio.IAlrinorLocationService";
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

        public IAlrinorLocationServiceStub() { this.AttachInterface(this, IAlrinorLocationServiceStub.descriptor); }

        public static IAlrinorLocationService AsInterface(global::Android.OS.IBinder obj)
        {
            if (obj == null)
            {
                return null;
            }
            global::Android.OS.IInterface iin = obj.QueryLocalInterface(descriptor);
            if (((iin != null) && ((iin is IAlrinorLocationService))))
            {
                return (IAlrinorLocationService)iin;
            }
            return new IAlrinorLocationServiceStub.Proxy(obj);
        }

        public global::Android.OS.IBinder AsBinder() { return this; }

        protected override bool OnTransact(int code, global::Android.OS.Parcel data, global::Android.OS.Parcel reply, global::Android.OS.TransactionFlags flags)
        {

            switch (code)
            {
                default:
                    if (code == global::Android.OS.BinderConsts.InterfaceTransaction)
                    {
                        reply.WriteString(IAlrinorLocationServiceStub.descriptor);
                        return true;
                    }
                    break;
                case TransactionIsLicensed:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    bool _result = IsLicensed();
                    reply.WriteNoException();
                    reply.WriteInt(((_result) ? (1) : (0)));
                    return true;
                case TransactionAddServiceEventListener:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    global::Android.OS.IBinder _arg0 = null;
                    _arg0 = data.ReadStrongBinder();
                    int _result1 = AddServiceEventListener(_arg0);
                    reply.WriteNoException();
                    reply.WriteInt(_result1);
                    return true;
                case TransactionRemoveServiceEventListener:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    int _arg0_2 = 0;
                    _arg0_2 = data.ReadInt();
                    global::Android.OS.IBinder _arg1 = null;
                    _arg1 = data.ReadStrongBinder();
                    bool _result2 = RemoveServiceEventListener(_arg0_2, _arg1);
                    reply.WriteNoException();
                    reply.WriteInt(((_result2) ? (1) : (0)));
                    return true;
                case TransactionGetCurrentPosition:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    IAlrinorPosition _result3 = this.GetCurrentPosition();
                    reply.WriteNoException();
                    reply.WriteStrongBinder((_result3 != null) ? (_result3.AsBinder()) : (null));
                    return true;
                case TransactionGetNewRawDataLogger:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    Com.Alrinor.Renvirio.Gnss.IAlrinorRawDataLogger _result4 = this.GetNewRawDataLogger();
                    reply.WriteNoException();
                    reply.WriteStrongBinder((_result4 != null) ? (_result4.AsBinder()) : (null));
                    return true;
                case TransactionAddNmeaMessageListener:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    Com.Alrinor.Renvirio.Gnss.INmeaMessageListener _arg0_6 = null;
                    _arg0_6 = Com.Alrinor.Renvirio.Gnss.INmeaMessageListenerStub.AsInterface(data.ReadStrongBinder());
                    bool _result6 = AddNmeaMessageListener(_arg0_6);
                    reply.WriteNoException();
                    reply.WriteInt(((_result6) ? (1) : (0)));
                    return true;
                case TransactionRemoveNmeaMessageListener:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    Com.Alrinor.Renvirio.Gnss.INmeaMessageListener _arg0_7 = null;
                    _arg0_7 = Com.Alrinor.Renvirio.Gnss.INmeaMessageListenerStub.AsInterface(data.ReadStrongBinder());
                    bool _result7 = RemoveNmeaMessageListener(_arg0_7);
                    reply.WriteNoException();
                    reply.WriteInt(((_result7) ? (1) : (0)));
                    return true;
                case TransactionAddPositionListener:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    IAlrinorPositionListener _arg0_8 = null;
                    _arg0_8 = IAlrinorPositionListenerStub.AsInterface(data.ReadStrongBinder());
                    bool _result8 = AddPositionListener(_arg0_8);
                    reply.WriteNoException();
                    reply.WriteInt(((_result8) ? (1) : (0)));
                    return true;
                case TransactionRemovePositionListener:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    IAlrinorPositionListener _arg0_9 = null;
                    _arg0_9 = IAlrinorPositionListenerStub.AsInterface(data.ReadStrongBinder());
                    bool _result9 = RemovePositionListener(_arg0_9);
                    reply.WriteNoException();
                    reply.WriteInt(((_result9) ? (1) : (0)));
                    return true;
                case TransactionAddSatelliteSystemListener:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    Com.Alrinor.Renvirio.Gnss.ISatelliteSystemListener _arg0_10 = null;
                    _arg0_10 = Com.Alrinor.Renvirio.Gnss.ISatelliteSystemListenerStub.AsInterface(data.ReadStrongBinder());
                    bool _result10 = AddSatelliteSystemListener(_arg0_10);
                    reply.WriteNoException();
                    reply.WriteInt(((_result10) ? (1) : (0)));
                    return true;
                case TransactionRemoveSatelliteSystemListener:
                    data.EnforceInterface(IAlrinorLocationServiceStub.descriptor);
                    Com.Alrinor.Renvirio.Gnss.ISatelliteSystemListener _arg0_11 = null;
                    _arg0_11 = Com.Alrinor.Renvirio.Gnss.ISatelliteSystemListenerStub.AsInterface(data.ReadStrongBinder());
                    bool _result11 = RemoveSatelliteSystemListener(_arg0_11);
                    reply.WriteNoException();
                    reply.WriteInt(((_result11) ? (1) : (0)));
                    return true;
            }
            return base.OnTransact(code,data, reply,flags);
        }

        public class Proxy : Java.Lang.Object, IAlrinorLocationService, global::Android.OS.IInterface, global::Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
        {
            private global::Android.OS.IBinder remote;

            public Proxy(global::Android.OS.IBinder remote) { this.remote = remote; }

            public global::Android.OS.IBinder AsBinder() { return remote; }

            public string GetInterfaceDescriptor() { return IAlrinorLocationServiceStub.descriptor; }

            public bool IsLicensed()
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                bool _result = false;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorLocationServiceStub.descriptor);
                    this.remote.Transact(IAlrinorLocationServiceStub.TransactionIsLicensed, _data, _reply, 0);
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

    public abstract class IAlrinorLocationServiceEventsStub : global::Android.OS.Binder, global::Android.OS.IInterface, global::Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable, IAlrinorLocationServiceEvents
    {
        private const string descriptor = "com.alrinor.renvirio.IAlrinorLocationServiceEvents";
        internal const int TransactionOnNMEAMessage = 1;
        internal const int TransactionOnPositionChanged = 2;
        internal const int TransactionOnSatellitesChanged = 3;

        public abstract void OnNMEAMessage(string nmeaMsg);
        public abstract void OnPositionChanged(double latitude, double longitude, double altitude, float speed, float bearing, float accuracy);
        public abstract void OnSatellitesChanged(int svCount, int[] prns, float[] snrs, float[] elevations, float[] azimuths, int ephemerisMask, int almanacMask, int usedInFixMask);

        #region transaction

        public IAlrinorLocationServiceEventsStub() { this.AttachInterface(this, IAlrinorLocationServiceEventsStub.descriptor); }

        public static IAlrinorLocationServiceEvents AsInterface(global::Android.OS.IBinder obj) {
            if ((obj == null)) { return null; }
            global::Android.OS.IInterface iin = obj.QueryLocalInterface(descriptor);
            if (((iin != null) && (iin is IAlrinorLocationServiceEvents)))
            { return ((IAlrinorLocationServiceEvents)(iin)); }
            return new IAlrinorLocationServiceEventsStub.Proxy(obj);
        }

        public global::Android.OS.IBinder AsBinder() { return this; }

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
                    string _arg0 = null;
                    _arg0 = data.ReadString();
                    this.OnNMEAMessage(_arg0);
                    reply.WriteNoException();
                    return true;
                case TransactionOnPositionChanged:
                    data.EnforceInterface(IAlrinorLocationServiceEventsStub.descriptor);

                    double _arg0_1 = 0;
                    _arg0_1 = data.ReadDouble();

                    double _arg1 = 0;
                    _arg1 = data.ReadDouble();

                    double _arg2 = 0;
                    _arg2 = data.ReadDouble();

                    float _arg3 = 0;
                    _arg3 = data.ReadFloat();

                    float _arg4 = 0;
                    _arg4 = data.ReadFloat();

                    float _arg5 = 0;
                    _arg5 = data.ReadFloat();

                    this.OnPositionChanged(_arg0_1, _arg1, _arg2, _arg3, _arg4, _arg5);
                    reply.WriteNoException();
                    return true;
                case TransactionOnSatellitesChanged:
                    data.EnforceInterface(IAlrinorLocationServiceEventsStub.descriptor);
                    int _arg0_2 = 0;
                    _arg0_2 = data.ReadInt();
                    int[] _arg1_2 = null;
                    _arg1_2 = data.CreateIntArray();
                    float[] _arg2_2 = null;
                    _arg2_2 = data.CreateFloatArray();
                    float[] _arg3_2 = null;
                    _arg3_2 = data.CreateFloatArray();
                    float[] _arg4_2 = null;
                    _arg4_2 = data.CreateFloatArray();
                    int _arg5_2 = 0;
                    _arg5_2 = data.ReadInt();
                    int _arg6_1 = 0;
                    _arg6_1 = data.ReadInt();
                    int _arg7 = 0;
                    _arg7 = data.ReadInt();
                    this.OnSatellitesChanged(_arg0_2, _arg1_2, _arg2_2, _arg3_2, _arg4_2, _arg5_2, _arg6_1, _arg7);
                    reply.WriteNoException();
                    return true;
            }
            return base.OnTransact(code, data, reply, flags);
        }

        public class Proxy : Java.Lang.Object, IAlrinorLocationServiceEvents, global::Android.OS.IInterface, global::Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
        {
            private global::Android.OS.IBinder remote;
            public Proxy(global::Android.OS.IBinder remote) { this.remote = remote; }

            public global::Android.OS.IBinder AsBinder() { return remote; }

            public string GetInterfaceDescriptor() { return IAlrinorLocationServiceEventsStub.descriptor; }

            public void OnNMEAMessage(string nmeaMsg)
            {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                try
                {
                    _data.WriteInterfaceToken(IAlrinorLocationServiceEventsStub.descriptor);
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

    public abstract class IAlrinorPositionStub : global::Android.OS.Binder, global::Android.OS.IInterface, global::Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable, IAlrinorPosition
    {
        private const string descriptor = "com.alrinor.renvirio.IAlrinorPosition";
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

        public IAlrinorPositionStub() { this.AttachInterface(this, IAlrinorPositionStub.descriptor); }

        public static IAlrinorPosition AsInterface(global::Android.OS.IBinder obj) {
            if ((obj == null)) { return null; }
            global::Android.OS.IInterface iin = obj.QueryLocalInterface(IAlrinorPositionStub.descriptor);
            if (((iin != null) && ((iin is IAlrinorPosition))))
            { return ((IAlrinorPosition)(iin)); }
            return new IAlrinorPositionStub.Proxy(obj);
        }


        public global::Android.OS.IBinder AsBinder() {  return this;  }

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
                    double _result = this.GetX();
                    reply.WriteNoException();
                    reply.WriteDouble(_result);
                    return true;
                case TransactionSetX:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double _arg0 = 0;
                    _arg0 = data.ReadDouble();
                    this.SetX(_arg0);
                    reply.WriteNoException();
                    return true;
                case TransactionGetY:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double _result2 = this.GetY();
                    reply.WriteNoException();
                    reply.WriteDouble(_result2);
                    return true;
                case TransactionSetY:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double _arg0_2 = 0;
                    _arg0_2 = data.ReadDouble();
                    this.SetY(_arg0_2);
                    reply.WriteNoException();
                    return true;
                case TransactionGetZ:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double _result5 = this.GetZ();
                    reply.WriteNoException();
                    reply.WriteDouble(_result5);
                    return true;
                case TransactionSetZ:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double _arg0_3 = 0;
                    _arg0_3 = data.ReadDouble();
                    this.SetZ(_arg0_3);
                    reply.WriteNoException();
                    return true;
                case TransactionGetPositionType:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    int _result7 = this.GetPositionType();
                    reply.WriteNoException();
                    reply.WriteInt(_result7);
                    return true;
                case TransactionSetPositionType:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    int _arg0_4 = 0;
                    _arg0_4 = data.ReadInt();
                    this.SetPositionType(_arg0_4);
                    reply.WriteNoException();
                    return true;
                case TransactionGetPositionAccuracy:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double _result9 = this.GetPositionAccuracy();
                    reply.WriteNoException();
                    reply.WriteDouble(_result9);
                    return true;
                case TransactionSetPositionAccuracy:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double _arg0_5 = 0;
                    _arg0_5 = data.ReadDouble();
                    this.SetPositionAccuracy(_arg0_5);
                    reply.WriteNoException();
                    return true;
                case TransactionGetHeightAccuracy:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double _result11 = this.GetHeightAccuracy();
                    reply.WriteNoException();
                    reply.WriteDouble(_result11);
                    return true;
                case TransactionSetHeightAccuracy:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double _arg0_6 = 0;
                    _arg0_6 = data.ReadDouble();
                    this.SetHeightAccuracy(_arg0_6);
                    reply.WriteNoException();
                    return true;
                case TransactionSetCoordinates:
                    data.EnforceInterface(IAlrinorPositionStub.descriptor);
                    double _arg0_7 = 0;
                    _arg0_7 = data.ReadDouble();
                    double _arg1 = 0;
                    _arg1 = data.ReadDouble();
                    double _arg2 = 0;
                    _arg2 = data.ReadDouble();
                    this.SetCoordinates(_arg0_7, _arg1, _arg2);
                    reply.WriteNoException();
                    return true;
            }
            return base.OnTransact(code, data, reply, flags);
        }

        public class Proxy : Java.Lang.Object, IAlrinorPosition, global::Android.OS.IInterface, global::Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
        {
            private global::Android.OS.IBinder remote;
            public Proxy(global::Android.OS.IBinder remote) { this.remote = remote; }

            public global::Android.OS.IBinder AsBinder() { return remote; }

            public string GetInterfaceDescriptor() { return IAlrinorPositionStub.descriptor; }

            public double GetX() {
                global::Android.OS.Parcel _data = global::Android.OS.Parcel.Obtain();
                global::Android.OS.Parcel _reply = global::Android.OS.Parcel.Obtain();
                double _result = 0;
                try
                {
                    _data.WriteInterfaceToken(IAlrinorPositionStub.descriptor);
                    this.remote.Transact(IAlrinorPositionStub.TransactionGetX, _data, _reply, 0);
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
                    _reply.ReadException();
                }
                finally  { _reply.Recycle(); _data.Recycle(); }
            }
        }

        #endregion
    }
}
