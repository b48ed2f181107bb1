/*
 * Wraps a native two-dimensional Helmert transformation from the Geometry library in a managed
 * ComObject class. Each public method passes the wrapped interface pointer m_ip and its arguments
 * to a matching exported entry point. It turns a negative HRESULT into a COMException.
 * DefineFromControlPoints also converts its two managed arrays into SafeArrays for the call and
 * frees them afterwards. An explicit conversion lets an ITransformation be queried for this
 * interface.
 */
using System;

using System.Runtime.InteropServices;

using System.Security;



using ALRINOR.Renvirio.Geometry;

using ALRINOR.Renvirio.SpatialReferences;



namespace ALRINOR.Renvirio.Geometry
{
    /// <summary>
    /// Holds the native library name as a constant; the import attributes in this file repeat the
    /// same name as a literal.
    /// </summary>
    public static class DllImportConstants {
        public const string dllFileName = "Geometry";
    }
}

#region IHelmertTransformation2D

namespace ALRINOR.Renvirio.Geometry {



    [Guid("1185C5BD-B932-4352-B0E0-68E557905993")]

    public class IHelmertTransformation2D :  ComObject<IHelmertTransformation2D>{



        [DllImport("Geometry", EntryPoint="IHelmertTransformation2D_SetParameters")]

        private static extern int IHelmertTransformation2D_SetParameters(IntPtr ipI,

            [In, MarshalAs(UnmanagedType.R8)] double dX0,

            [In, MarshalAs(UnmanagedType.R8)] double dY0,

            [In, MarshalAs(UnmanagedType.R8)] double dRotationAngle,

            [In, MarshalAs(UnmanagedType.R8)] double dScale);



        [DllImport("Geometry", EntryPoint="IHelmertTransformation2D_GetParameters")]

        private static extern int IHelmertTransformation2D_GetParameters(IntPtr ipI,

            [Out, MarshalAs(UnmanagedType.R8)]out double dX0,

            [Out, MarshalAs(UnmanagedType.R8)]out double dY0,

            [Out, MarshalAs(UnmanagedType.R8)]out double dRotationAngle,

            [Out, MarshalAs(UnmanagedType.R8)]out double dScale);



        /// <summary>
        /// The two point arrays arrive as SafeArray pointers rather than managed arrays, which is
        /// why the public wrapper converts them before calling.
        /// </summary>
        [DllImport("Geometry", EntryPoint="IHelmertTransformation2D_DefineFromControlPoints")]

        private static extern int IHelmertTransformation2D_DefineFromControlPoints(IntPtr ipI,

            IntPtr saFromXYZ,

            IntPtr saToXYZ,

            [Out, MarshalAs(UnmanagedType.R8)]out double dStdDevX,

            [Out, MarshalAs(UnmanagedType.R8)]out double dStdDevY,

            [Out, MarshalAs(UnmanagedType.R8)]out double dStdDevZ);



        public void DefineFromControlPoints(double[] arrFromXYZ,

            double[] arrToXYZ,

            [Out, MarshalAs(UnmanagedType.R8)]out double dStdDevX,

            [Out, MarshalAs(UnmanagedType.R8)]out double dStdDevY,

            [Out, MarshalAs(UnmanagedType.R8)]out double dStdDevZ) {

            int hr = 0;

            IntPtr saFromXYZ = IntPtr.Zero;

            IntPtr saToXYZ = IntPtr.Zero;

            // Both SafeArrays are created inside the try block, so the finally block can free
            // whichever of them was allocated even when the second conversion or the native call
            // throws.
            try {

                saFromXYZ = SafeArray.Marshal(ref arrFromXYZ);

                saToXYZ = SafeArray.Marshal(ref arrToXYZ);

                hr = IHelmertTransformation2D_DefineFromControlPoints(this.m_ip, saFromXYZ, saToXYZ, out dStdDevX, out dStdDevY, out dStdDevZ);

            }

            finally {

                // A pointer still at IntPtr.Zero means its conversion never ran or did not
                // complete, so it is skipped instead of freed.
                if (saFromXYZ != IntPtr.Zero) {

                    SafeArray.Free(saFromXYZ);

                }

                if (saToXYZ != IntPtr.Zero) {

                    SafeArray.Free(saToXYZ);

                }

            }

            // The HRESULT is checked only after both SafeArrays are freed, so a failing call does
            // not leave them allocated when the exception is thrown. Negative values mark failure;
            // zero and positive values pass.
            if (hr < 0) {

                throw new COMException("Method call failed", hr);

            }

        }



        public void SetParameters(

            [In, MarshalAs(UnmanagedType.R8)] double dX0, 

            [In, MarshalAs(UnmanagedType.R8)] double dY0, 

            [In, MarshalAs(UnmanagedType.R8)] double dRotationAngle, 

            [In, MarshalAs(UnmanagedType.R8)] double dScale)
        {

            int hr = IHelmertTransformation2D_SetParameters(this.m_ip, dX0, dY0, dRotationAngle, dScale);

            if (hr < 0) {

                throw new COMException("Failed to call method.", hr);

            }

        }



        public void GetParameters(

            [Out, MarshalAs(UnmanagedType.R8)]out double dX0,

            [Out, MarshalAs(UnmanagedType.R8)]out double dY0,

            [Out, MarshalAs(UnmanagedType.R8)]out double dRotationAngle,

            [Out, MarshalAs(UnmanagedType.R8)]out double dScale) {

            int hr = IHelmertTransformation2D_GetParameters(this.m_ip, out dX0, out dY0, out dRotationAngle, out dScale);

            if (hr < 0) {

                throw new COMException("Failed to call method.", hr);

            }

        }



        /// <summary>
        /// A null ITransformation converts to null without a native query; otherwise the result
        /// comes from QueryInterface on the given object.
        /// </summary>
        public static explicit operator ALRINOR.Renvirio.Geometry.IHelmertTransformation2D(ALRINOR.Renvirio.SpatialReferences.ITransformation i) {

            if (i != null) {

                return i.QueryInterface<ALRINOR.Renvirio.Geometry.IHelmertTransformation2D>();

            }

            return null;

        }



    }



}



#endregion
