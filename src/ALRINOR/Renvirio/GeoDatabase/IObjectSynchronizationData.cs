/*
 * Reads and writes synchronization data of an object held by the native DataSources library: a
 * global object id string, a 64-bit server object id, a date and a state enum. Each value has its
 * own property, and SetValues and GetValues move all four in a single native call. Dates cross the
 * boundary as OLE Automation doubles and are converted on each side. Failed calls surface as
 * COMException. Explicit casts connect this wrapper with IObject, IGeoObject and IFeatureObject.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("B16A02A0-8FEF-4E0F-8966-63434D20DEB8")]
    public class IObjectSynchronizationData : ComObject<IObjectSynchronizationData>
    {
        public string GlobalObjId
        {
            set
            {
                SetProperty(new dlgSetStringProperty(IObjectSynchronizationData_put_GlobalObjId), value);
            }
            get
            {
                return GetProperty(new dlgGetStringProperty(IObjectSynchronizationData_get_GlobalObjId));
            }
        }

        /// <summary>
        /// A C# long is Int64, which matches the native parameter, so a value above int.MaxValue
        /// such as 5000000000 passes without truncation.
        /// </summary>
        public long ServerObjId
        {
            set
            {
                SetProperty(new dlgSetLongProperty(IObjectSynchronizationData_put_ServerObjId), value);
            }
            get
            {
                return GetProperty(new dlgGetLongProperty(IObjectSynchronizationData_get_ServerObjId));
            }
        }

        public DateTime Date
        {
            set
            {
                // ToOADate encodes the DateTime as days since the OLE epoch with the time as a
                // fraction, so six hours becomes .25. The getter reverses this with FromOADate.
                SetProperty(new dlgSetDoubleProperty(IObjectSynchronizationData_put_Date), value.ToOADate());
            }
            get
            {
                return GetProperty(new dlgGetDoubleProperty(IObjectSynchronizationData_get_Date)).FromOADate();
            }
        }

        public alrinorObjectSyncState State
        {
            set
            {
                // The enum crosses as its int value: a member with value 2 is sent as 2 and read
                // back as the member with that value. An int with no matching member still casts
                // to the enum without error.
                SetProperty(new dlgSetIntProperty(IObjectSynchronizationData_put_State), (int)value);
            }
            get
            {
                return (alrinorObjectSyncState)GetProperty(new dlgGetIntProperty(IObjectSynchronizationData_get_State));
            }
        }

        public void SetValues(string strGlobalObjId, Int64 lServerObjId, DateTime dtSyncDate, alrinorObjectSyncState eSyncState)
        {
            // Unlike the State setter, this call hands the enum to the import as
            // alrinorObjectSyncState directly. The date is converted with ToOADate before the
            // call.
            int hResult = IObjectSynchronizationData_SetValues(m_ip, strGlobalObjId, lServerObjId, dtSyncDate.ToOADate(), eSyncState);
            if (hResult < 0)
                throw new COMException("Failed to call method.", hResult);

        }
        public void GetValues(out string strGlobalObjId, out Int64 lServerObjId, out DateTime dtSyncDate, out alrinorObjectSyncState eSyncState)
        {
            double dSyncDate;
            // The native date arrives as a double and is converted to a DateTime right after the
            // call, before the HRESULT check. The conversion therefore runs even when the call
            // failed and an exception follows.
            int hResult = IObjectSynchronizationData_GetValues(m_ip, out strGlobalObjId, out lServerObjId, out dSyncDate, out eSyncState);
            dtSyncDate = dSyncDate.FromOADate();
            if (hResult < 0)
                throw new COMException("Failed to call method.", hResult);

        }

        /// <summary>
        /// Conversions go both ways with IObject, IGeoObject and IFeatureObject, all of them
        /// explicit. Each returns null for null input and otherwise queries the wrapped object.
        /// </summary>
        public static explicit operator IObjectSynchronizationData(IObject i)
        {
            return i == null ? null : i.QueryInterface<IObjectSynchronizationData>();
        }

        public static explicit operator IObject(IObjectSynchronizationData i)
        {
            return i == null ? null : i.QueryInterface<IObject>();
        }

        public static explicit operator IObjectSynchronizationData(IGeoObject i)
        {
            return i == null ? null : i.QueryInterface<IObjectSynchronizationData>();
        }

        public static explicit operator IGeoObject(IObjectSynchronizationData i)
        {
            return i == null ? null : i.QueryInterface<IGeoObject>();
        }

        public static explicit operator IObjectSynchronizationData(IFeatureObject i)
        {
            return i == null ? null : i.QueryInterface<IObjectSynchronizationData>();
        }

        public static explicit operator IFeatureObject(IObjectSynchronizationData i)
        {
            return i == null ? null : i.QueryInterface<IFeatureObject>();
        }

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectSynchronizationData_put_GlobalObjId(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strObjId);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectSynchronizationData_get_GlobalObjId(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strObjId);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectSynchronizationData_put_ServerObjId(IntPtr ipI, Int64 nObjId);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectSynchronizationData_get_ServerObjId(IntPtr ipI, out Int64 nObjId);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectSynchronizationData_put_Date(IntPtr ipI, double dDate);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectSynchronizationData_get_Date(IntPtr ipI, out double dDate);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectSynchronizationData_put_State(IntPtr ipI, int State);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectSynchronizationData_get_State(IntPtr ipI, out int State);

        /// <summary>
        /// SetValues and GetValues declare the state parameter with the enum type itself, while the
        /// single-property imports use int.
        /// </summary>
        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectSynchronizationData_SetValues(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strGlobalObjId, Int64 nServerObjId, double dDate, alrinorObjectSyncState State);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectSynchronizationData_GetValues(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strGlobalObjId, out Int64 nServerObjId, out double dDate, out alrinorObjectSyncState State);
    }
}
