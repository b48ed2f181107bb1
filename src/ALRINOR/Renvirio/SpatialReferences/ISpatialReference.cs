/*
 * Wraps a native spatial reference object in two layers. _ISpatialReference holds the Name, Code,
 * Datum and unit properties plus the Project call, and ISpatialReference adds casts to and from
 * the other interfaces of the same native object. Properties go through the shared GetProperty and
 * SetProperty helpers with the matching native export. Project marshals coordinate arrays into
 * native safe arrays, calls the native projection, converts the output back on success, and frees
 * both arrays before any error is raised.
 */
using System;

using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("4CAB61D9-B67B-4EC0-9452-9B35E716F432")]
    public class _ISpatialReference : ComObject<ISpatialReference>
    {

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReference_put_Name")]
        private static extern int ISpatialReference_put_Name(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReference_get_Name")]
        private static extern int ISpatialReference_get_Name(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strName);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReference_get_Code")]
        private static extern int ISpatialReference_get_Code(IntPtr ipI, out int lCode);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReference_get_Datum")]
        private static extern int ISpatialReference_get_Datum(IntPtr ipI, out IntPtr ipDatum);


        [DllImport("SpatialReferences", EntryPoint = "ISpatialReference_get_ZUnit")]
        private static extern int ISpatialReference_get_ZUnit(IntPtr ipI, out IntPtr ipScalarRef);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReference_get_XYUnit")]
        private static extern int ISpatialReference_get_XYUnit(IntPtr ipI, out IntPtr ipScalarRef);


        [DllImport("SpatialReferences", EntryPoint = "ISpatialReference_Project")]
        private static extern int ISpatialReference_Project(IntPtr ipI, int eInPtsType, int eOutPtsType, IntPtr ipSpatialRef, IntPtr ipDatumTrf, IntPtr saInXYZ, IntPtr saOutXYZ);

        /// <summary>
        /// Name is the only writable property in this class; Code, Datum, ZUnit and XYUnit are
        /// read-only.
        /// </summary>
        public string Name
        {
            set
            {
                SetProperty(ISpatialReference_put_Name, value);
            }
            get
            {
                return GetProperty(ISpatialReference_get_Name);
            }
        }
        public int Code
        {
            get
            {
                return GetProperty(ISpatialReference_get_Code);
            }
        }
        public IDatum Datum
        {
            get
            {
                return GetProperty<IDatum>(ISpatialReference_get_Datum);
            }
        }
        public IScalarReference ZUnit
        {
            get
            {
                return GetProperty<IScalarReference>(ISpatialReference_get_ZUnit);
            }
        }
        public IScalarReference XYUnit
        {
            get 
            {
                return GetProperty<IScalarReference>(ISpatialReference_get_XYUnit);
            }
        }
        /// <summary>
        /// InPtsType and OutPtsType cross as their int values. SpatialRef is dereferenced directly,
        /// so it must not be null, whereas a null DatumTrf is sent as a zero pointer.
        /// </summary>
        public void Project(alrinorPointType InPtsType, alrinorPointType OutPtsType, ISpatialReference SpatialRef, IDatumTransformation DatumTrf, double[] arrInXYZ, double[] arrOutXYZ)
        {
		    int			hr = 0;
            
		    // Both handles start at zero so that the finally block frees only the arrays that were
		    // created. If marshalling arrOutXYZ throws, saIn is still freed and saOut is skipped.
		    IntPtr		saOut  = IntPtr.Zero;
		    IntPtr		saIn   = IntPtr.Zero;

            try
            {
		        saIn   = SafeArray.Marshal(ref arrInXYZ);
		        saOut  = SafeArray.Marshal(ref arrOutXYZ);

                hr = ISpatialReference_Project(m_ip, (int)(InPtsType), (int)(OutPtsType), SpatialRef.m_ip, ((DatumTrf == null) ? (IntPtr.Zero) : (DatumTrf.m_ip)), saIn, saOut);

                // The output safe array is converted back into arrOutXYZ only when the native call
                // reports success; on failure no conversion is attempted.
                if (hr >= 0)
                {
                    SafeArray.Marshal(ref saOut, ref arrOutXYZ);
                }
            }
            finally
            {
                if (saIn != IntPtr.Zero)
                {
                    SafeArray.Free(saIn);
                }
                if (saOut != IntPtr.Zero)
                {
                    SafeArray.Free(saOut);
                }

            }
			// The HRESULT is tested after the finally block, so both native arrays are already
			// released when the COMException propagates. An exception thrown while marshalling
			// skips this test and propagates as itself.
			if (hr < 0) throw new COMException("Method call failed", hr);
        }
    }

    /// <summary>
    /// This is the public face of the spatial reference: it inherits every member of
    /// _ISpatialReference, whose ComObject base is typed on this class.
    /// </summary>
    [GuidAttribute("50793202-25CC-4D86-B925-F6502169B059")]
    public class ISpatialReference : _ISpatialReference
    {
        /// <summary>
        /// The explicit conversions to and from IClone, IPersistStream and ISpatialReferenceEdit
        /// each map null to null, and otherwise ask the same native object for the target interface
        /// through QueryInterface.
        /// </summary>
        public static explicit operator ISpatialReference(IClone i)
        {
            if (i != null)
            {
                return i.QueryInterface<ISpatialReference>();
            }
            else
            {
                return null;
            }
        }

        public static explicit operator IClone(ISpatialReference i)
        {
            if (i != null)
            {
                return i.QueryInterface<IClone>();
            }
            else
            {
                return null;
            }
        }

        public static explicit operator ISpatialReference(IPersistStream i)
        {
            if (i != null)
            {
                return i.QueryInterface<ISpatialReference>();
            }
            else
            {
                return null;
            }
        }

        public static explicit operator IPersistStream(ISpatialReference i)
        {
            if (i != null)
            {
                return i.QueryInterface<IPersistStream>();
            }
            else
            {
                return null;
            }
        }

        public static explicit operator ISpatialReference(ISpatialReferenceEdit i)
        {
            if (i != null)
            {
                return i.QueryInterface<ISpatialReference>();
            }
            else
            {
                return null;
            }
        }

        public static explicit operator ISpatialReferenceEdit(ISpatialReference i)
        {
            if (i != null)
            {
                return i.QueryInterface<ISpatialReferenceEdit>();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The conversions from projected and geographic coordinate systems are implicit, so either
        /// can be passed wherever an ISpatialReference is expected; null still maps to null.
        /// </summary>
        public static implicit operator ISpatialReference(IProjectedCoordinateSystem i)
        {
            if (i != null)
            {
                return i.QueryInterface<ISpatialReference>();
            }
            else
            {
                return null;
            }
        }

        public static implicit operator ISpatialReference(IGeographicCoordinateSystem i)
        {
            if (i != null)
            {
                return i.QueryInterface<ISpatialReference>();
            }
            else
            {
                return null;
            }
        }        
    }
}
