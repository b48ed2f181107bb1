/*
 * Manages labels through the native DataSources library. Labels can be counted, added, inserted at
 * an index, looked up by name or index, removed by name, and moved together by an X and Y offset.
 * Every call passes m_ip first and turns a negative HRESULT into a COMException. Returned labels
 * are wrapped with GetInstance. Explicit casts let this wrapper be reached both from class-level
 * wrappers such as tables and feature classes and from single rows and objects, each cast querying
 * the wrapped native object.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("D6072956-5073-4F19-ACA8-88E9537E7376")]
    public class IObjectLabels : ComObject<IObjectLabels>
    {
        public int NumLabels
        {
            get
            {
                return GetProperty(new dlgGetIntProperty(IObjectLabels_get_NumLabels));
            }
        }

        public void AdddLabel(IObjectLabel label)
        {
            // A null label is sent as IntPtr.Zero instead of reading m_ip from a null reference.
            // Otherwise only the label's raw pointer crosses to native code, and the caller keeps
            // its own wrapper.
            int hResult = IObjectLabels_AddLabel(m_ip, label == null ? IntPtr.Zero : label.m_ip);
            if (hResult < 0)
                throw new COMException("Failed to call method.", hResult);
        }
        public void InsertLabel(int nIndex, IObjectLabel label)
        {
            // nIndex is passed through unchanged. The valid range, and whether the position after
            // the last label is accepted, are checked on the native side.
            int hResult = IObjectLabels_InsertLabel(m_ip, (nIndex), label == null ? IntPtr.Zero : label.m_ip);
            if (hResult < 0)
                throw new COMException("Failed to call method.", hResult);
        }
        public IObjectLabel FindLabel(string strName)
        {
            IntPtr ipLabel = new IntPtr();
            // strName is marshaled as a BSTR. Whatever pointer comes back through the out argument
            // is handed to GetInstance to build the IObjectLabel wrapper.
            int hResult = IObjectLabels_FindLabel(m_ip, (strName), out ipLabel);
            if (hResult < 0)
                throw new COMException("Failed to call method.", hResult);

            return ComObject<IObjectLabels>.GetInstance<IObjectLabel>(ipLabel, false);
        }
        public IObjectLabel GetLabel(int nIndex)
        {
            IntPtr ipLabel = new IntPtr();
            int hResult = IObjectLabels_GetLabel(m_ip, (nIndex), out ipLabel);
            if (hResult < 0)
                throw new COMException("Failed to call method.", hResult);

            return ComObject<IObjectLabels>.GetInstance<IObjectLabel>(ipLabel, false);
        }
        public IObjectLabel RemoveLabel(string strName)
        {
            IntPtr ipLabel = new IntPtr();
            // Removal is by name, not by index. The native call also returns a label pointer
            // through its out argument, which is wrapped and returned the same way as FindLabel's
            // result.
            int hResult = IObjectLabels_RemoveLabel(m_ip, (strName), out ipLabel);
            if (hResult < 0)
                throw new COMException("Failed to call method.", hResult);

            return ComObject<IObjectLabels>.GetInstance<IObjectLabel>(ipLabel, false);
        }
        public void RepositionLabels(double dXOffset, double dYOffset)
        {
            // Both offsets go to native code as doubles in one call. For example, (10, -5)
            // requests a shift of 10 along X and -5 along Y.
            int hResult = IObjectLabels_RepositionLabels(m_ip, (dXOffset), (dYOffset));
            if (hResult < 0)
                throw new COMException("Failed to call method.", hResult);
        }

        /// <summary>
        /// The first six pairs convert to and from class-level wrappers: ITable, IDataset,
        /// IObjectClass, IGeoObjectClass, IFeatureClass and ICadObjectClass. Each direction is an
        /// explicit cast that returns null for a null source and otherwise queries the wrapped
        /// object.
        /// </summary>
        public static explicit operator IObjectLabels(ITable i)
        {
            return i == null ? null : i.QueryInterface<IObjectLabels>();
        }

        public static explicit operator ITable(IObjectLabels i)
        {
            return i == null ? null : i.QueryInterface<ITable>();
        }

        public static explicit operator IObjectLabels(IDataset i)
        {
            return i == null ? null : i.QueryInterface<IObjectLabels>();
        }

        public static explicit operator IDataset(IObjectLabels i)
        {
            return i == null ? null : i.QueryInterface<IDataset>();
        }

        public static explicit operator IObjectLabels(IObjectClass i)
        {
            return i == null ? null : i.QueryInterface<IObjectLabels>();
        }

        public static explicit operator IObjectClass(IObjectLabels i)
        {
            return i == null ? null : i.QueryInterface<IObjectClass>();
        }

        public static explicit operator IObjectLabels(IGeoObjectClass i)
        {
            return i == null ? null : i.QueryInterface<IObjectLabels>();
        }

        public static explicit operator IGeoObjectClass(IObjectLabels i)
        {
            return i == null ? null : i.QueryInterface<IGeoObjectClass>();
        }

        public static explicit operator IObjectLabels(IFeatureClass i)
        {
            return i == null ? null : i.QueryInterface<IObjectLabels>();
        }

        public static explicit operator IFeatureClass(IObjectLabels i)
        {
            return i == null ? null : i.QueryInterface<IFeatureClass>();
        }

        public static explicit operator IObjectLabels(ICadObjectClass i)
        {
            return i == null ? null : i.QueryInterface<IObjectLabels>();
        }

        public static explicit operator ICadObjectClass(IObjectLabels i)
        {
            return i == null ? null : i.QueryInterface<ICadObjectClass>();
        }

        /// <summary>
        /// The remaining pairs cover single records (IRow, IObject, IGeoObject, IFeatureObject and
        /// ICadObject), so labels can be reached from an individual object as well as from its
        /// class.
        /// </summary>
        public static explicit operator IObjectLabels(IRow i)
        {
            return i == null ? null : i.QueryInterface<IObjectLabels>();
        }

        public static explicit operator IRow(IObjectLabels i)
        {
            return i == null ? null : i.QueryInterface<IRow>();
        }

        public static explicit operator IObjectLabels(IObject i)
        {
            return i == null ? null : i.QueryInterface<IObjectLabels>();
        }

        public static explicit operator IObject(IObjectLabels i)
        {
            return i == null ? null : i.QueryInterface<IObject>();
        }

        public static explicit operator IObjectLabels(IGeoObject i)
        {
            return i == null ? null : i.QueryInterface<IObjectLabels>();
        }

        public static explicit operator IGeoObject(IObjectLabels i)
        {
            return i == null ? null : i.QueryInterface<IGeoObject>();
        }

        public static explicit operator IObjectLabels(IFeatureObject i)
        {
            return i == null ? null : i.QueryInterface<IObjectLabels>();
        }

        public static explicit operator IFeatureObject(IObjectLabels i)
        {
            return i == null ? null : i.QueryInterface<IFeatureObject>();
        }

        public static explicit operator IObjectLabels(ICadObject i)
        {
            return i == null ? null : i.QueryInterface<IObjectLabels>();
        }

        public static explicit operator ICadObject(IObjectLabels i)
        {
            return i == null ? null : i.QueryInterface<ICadObject>();
        }


        /// <summary>
        /// Each import takes the wrapped pointer first and returns an HRESULT. The label-returning
        /// imports deliver the label through an out IntPtr.
        /// </summary>
        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectLabels_get_NumLabels(IntPtr ip, out int nNumLabels);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectLabels_AddLabel(IntPtr ip, IntPtr ipLabel);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectLabels_InsertLabel(IntPtr ip, int nIndex, IntPtr ipLabel);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectLabels_FindLabel(IntPtr ip, [MarshalAs(UnmanagedType.BStr)] string strName, out IntPtr ipLabel);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectLabels_GetLabel(IntPtr ip, int nIndex, out IntPtr ipLabel);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectLabels_RemoveLabel(IntPtr ip, [MarshalAs(UnmanagedType.BStr)] string strName, out IntPtr ipLabel);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectLabels_RepositionLabels(IntPtr ip, double dXOffset, double dYOffset);
    }
}
