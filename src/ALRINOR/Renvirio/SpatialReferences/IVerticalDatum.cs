/*
 * Exposes a vertical datum from the native SpatialReferences library, reached from an IDatum by
 * explicit cast. Its geoid is supplied in one of three ways: by assigning an IGeoid, by Define
 * with a geoid name and an average separation, or by DefineEx with a name and an IGeoidModel.
 * Define and DefineEx forward m_ip to their native export and throw a COMException on a negative
 * HRESULT.
 */
using System;

using System.Runtime.InteropServices;

using System.Windows;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("3F43EB0E-D481-4A15-8A12-4EE1137ABA22")]
    public class IVerticalDatum : ComObject<IVerticalDatum>
    {
        /// <summary>
        /// A null IDatum yields null; otherwise the same native object is asked for this interface
        /// through QueryInterface.
        /// </summary>
        public static explicit operator IVerticalDatum(IDatum i)
        {
            if (i != null)
            {
                return i.QueryInterface<IVerticalDatum>();
            }
            else
            {
                return null;
            }
        }


        [DllImport("SpatialReferences", EntryPoint = "IVerticalDatum_putref_Geoid")]
        private static extern int IVerticalDatum_putref_Geoid(IntPtr ipI, IntPtr ipGeoid);


        public IGeoid Geoid
        {
            set
            {
                // The property is write-only, and a null geoid is sent as a zero pointer.
                SetProperty<IGeoid>(IVerticalDatum_putref_Geoid, ((value == null) ? (IntPtr.Zero) : (value.m_ip)));
            }
        }


        [DllImport("SpatialReferences", EntryPoint = "IVerticalDatum_Define")]
        private static extern int IVerticalDatum_Define(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strNameGeoid, double dAverageGeoidSeparation);


        public void Define(string bstrNameGeoid, double AverageGeoidSeparation)
        {
            int hr;
            hr = IVerticalDatum_Define(m_ip, bstrNameGeoid, AverageGeoidSeparation);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
        }


        [DllImport("SpatialReferences", EntryPoint = "IVerticalDatum_DefineEx")]
        private static extern int IVerticalDatum_DefineEx(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strNameGeoid, IntPtr ipGeoidModel);


        /// <summary>
        /// Unlike the Geoid setter, GeoidModel is dereferenced without a null check, so it must not
        /// be null.
        /// </summary>
        public void DefineEx(string bstrNameGeoid, IGeoidModel GeoidModel)
        {
            int hr;
            hr = IVerticalDatum_DefineEx(m_ip, bstrNameGeoid, GeoidModel.m_ip);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
        }
    }
}
