/*
 * Exposes a horizontal datum held by the native SpatialReferences library, reached from an IDatum
 * by explicit cast. Its ellipsoid is supplied either by assigning an IEllipsoid object or by
 * Define or DefineEx, which pass a name and two numbers. Define and DefineEx hand m_ip to their
 * native export and raise a COMException on a negative HRESULT.
 */
using System;

using System.Runtime.InteropServices;

using System.Windows;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("2A36F840-61F6-48A1-AA37-1ECAC84B59E0")]
    public class IHorizontalDatum : ComObject<IHorizontalDatum>
    {
        /// <summary>
        /// A null IDatum yields null without any native call; otherwise the same native object is
        /// asked for this interface through QueryInterface.
        /// </summary>
        public static explicit operator IHorizontalDatum(IDatum i)
        {
            if (i != null)
            {
                return i.QueryInterface<IHorizontalDatum>();
            }
            else
            {
                return null;
            }
        }


        [DllImport("SpatialReferences", EntryPoint = "IHorizontalDatum_putref_Ellipsoid")]
        private static extern int IHorizontalDatum_putref_Ellipsoid(IntPtr ipI, IntPtr ipEllipsoid);

        public IEllipsoid Ellipsoid
        {
            set
            {
                // The property is write-only, and a null value is sent as a zero pointer instead
                // of being dereferenced.
                SetProperty<IEllipsoid>(IHorizontalDatum_putref_Ellipsoid, ((value == null) ? (IntPtr.Zero) : (value.m_ip)));
            }
        }


        [DllImport("SpatialReferences", EntryPoint = "IHorizontalDatum_Define")]
        private static extern int IHorizontalDatum_Define(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strNameOfEllipsoid, double dMajorSemiAxis, double dFlattening);


        /// <summary>
        /// The third argument is a flattening, whereas DefineEx takes a minor semi-axis in that
        /// position; both pass the values through without checks.
        /// </summary>
        public void Define(string bstrNameOfEllipsoid, double SemiMajorAxis, double Flattening)
        {
            int hr;
            hr = IHorizontalDatum_Define(m_ip, bstrNameOfEllipsoid, SemiMajorAxis, Flattening);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
        }

        [DllImport("SpatialReferences", EntryPoint = "IHorizontalDatum_DefineEx")]
        private static extern int IHorizontalDatum_DefineEx(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strNameOfEllipsoid, double dMajorSemiAxis, double dMinorSemiAxis);
          

        public void DefineEx(string bstrNameOfEllipsoid, double SemiMajorAxis, double SemiMinorAxis)
        {
            int hr;
            hr = IHorizontalDatum_DefineEx(m_ip, bstrNameOfEllipsoid, SemiMajorAxis, SemiMinorAxis);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
        }
    }
}
