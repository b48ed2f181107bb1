/*
 * Exposes a native IAlrinorCrdSysDataset object through its pointer m_ip: two read-only string
 * properties, loading and checking by dataset string, and enumerators of spatial references and
 * datum transformations. Each method passes m_ip first and throws a COMException carrying the
 * returned code when that code is negative. Zero and positive codes therefore both count as
 * success. Strings cross the boundary as BSTRs in both directions.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("E07758D8-CDCD-4229-B19F-09AD56FC22EC")]
    public class IAlrinorCrdSysDataset : ComObject<IAlrinorCrdSysDataset>
    {
        #region Public Properties

        public String Name
        {
            // Read through GetProperty with the native getter. The marshaller turns the returned
            // BSTR into a String, as the MarshalAs attribute on the import specifies.
            get { return GetProperty(IAlrinorCrdSysDataset_get_Name); }
        }

        public String Dataset
        {
            get { return GetProperty(IAlrinorCrdSysDataset_get_Dataset); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Load reports nothing back to the caller, so a failure shows only as the COMException.
        /// </summary>
        public void Load(String strDataset)
        {
            Int32 nRet = IAlrinorCrdSysDataset_Load(m_ip, strDataset);
            if (nRet < 0)
                throw new COMException("Failed to call method.", nRet);
        }

        public Boolean IsValid(String strDataset)
        {
            // Boolean uses the default P/Invoke mapping, a 4-byte Win32 BOOL. The native side must
            // therefore write four bytes, and any nonzero value reads as true.
            Boolean bIsValid;
            Int32 nRet = IAlrinorCrdSysDataset_IsValid(m_ip, strDataset, out bIsValid);
            // The throw comes before bIsValid is returned, so a failed check is never reported as
            // false.
            if (nRet < 0)
                throw new COMException("Failed to call method.", nRet);
            return bIsValid;
        }

        public IEnumSpatialReference GetSpatialReferences()
        {
            IntPtr ipSpatialRefs;
            Int32 nRet = IAlrinorCrdSysDataset_GetSpatialReferences(m_ip, out ipSpatialRefs);
            if (nRet < 0)
                throw new COMException("Failed to call method.", nRet);
            // Wraps the native enumerator pointer through GetInstance with false as the second
            // argument. Every GetInstance call in these files passes false the same way.
            return GetInstance<IEnumSpatialReference>(ipSpatialRefs, false);
        }

        public IEnumDatumTransformation GetDatumTransformations(IDatum Datum)
        {
            IntPtr ipDatumTrfs;
            // A null Datum is sent as IntPtr.Zero instead of being dereferenced. Any other value
            // passes its m_ip.
            Int32 nRet = IAlrinorCrdSysDataset_GetDatumTransformations(m_ip, (Datum != null) ? Datum.m_ip : IntPtr.Zero, out ipDatumTrfs);
            if (nRet < 0)
                throw new COMException("Failed to call method.", nRet);
            return GetInstance<IEnumDatumTransformation>(ipDatumTrfs, false); 
        }

        #endregion

        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 IAlrinorCrdSysDataset_get_Name(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out String strName);

        [DllImport("SpatialReferences")]
        private static extern Int32 IAlrinorCrdSysDataset_get_Dataset(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out String strDataset);

        [DllImport("SpatialReferences")]
        private static extern Int32 IAlrinorCrdSysDataset_Load(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] String strDataset);

        [DllImport("SpatialReferences")]
        private static extern Int32 IAlrinorCrdSysDataset_IsValid(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] String strDataset, out Boolean bIsValid);

        [DllImport("SpatialReferences")]
        private static extern Int32 IAlrinorCrdSysDataset_GetSpatialReferences(IntPtr ipI, out IntPtr ipSpatialRefs);

        [DllImport("SpatialReferences")]
        private static extern Int32 IAlrinorCrdSysDataset_GetDatumTransformations(IntPtr ipI, IntPtr ipDatum, out IntPtr ipDatumTrfs);

        #endregion
    }
}
