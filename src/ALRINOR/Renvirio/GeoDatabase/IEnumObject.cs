/*
 * Steps through a native sequence of objects: Reset rewinds to the start, and each Next call
 * returns the following object wrapped as IObject. Both methods check the returned HRESULT and
 * throw a COMException for any negative value.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GeoDatabase
{
    /// <summary>
    /// EnumObject
    /// </summary>
    [Guid("1DF1B635-A536-4CC3-8FB4-87E835DA6A0A")]
    public class IEnumObject : ComObject<IEnumObject>
    {
        #region Externals
        [DllImport("DataSources", EntryPoint = "IEnumObject_Reset")]
        static extern int IEnumObject_Reset(IntPtr ipI);
        [DllImport("DataSources", EntryPoint = "IEnumObject_Next")]
        static extern int IEnumObject_Next(IntPtr ipI, out IntPtr ipObjs);
        #endregion

        /// <summary>
        /// Resets to first object.
        /// </summary>
        public void Reset()
        {
            int hr = IEnumObject_Reset(m_ip);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
        }

        /// <summary>
        /// Gets next object.
        /// </summary>
        public IObject Next()
        {
            IntPtr ipObjs;
            // Only negative codes throw, and the out pointer is passed to GetInstance without any
            // separate end-of-sequence check.
            int hr = IEnumObject_Next(m_ip, out ipObjs);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
            return GetInstance<IObject>(ipObjs, false);
        }
    }
}
