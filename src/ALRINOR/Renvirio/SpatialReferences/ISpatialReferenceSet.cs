/*
 * Wraps a native, tree-shaped store of spatial references. Each set has a Name, a Path and a
 * ParentSet, holds child sets and named spatial references, and can create, rename and delete
 * either kind. Every method passes m_ip and its arguments to the matching SpatialReferences
 * export, throws a COMException on a negative HRESULT, and wraps any returned pointer with
 * GetInstance as a set, a spatial reference or an enumerator. Walking the tree goes from
 * GetSubSets to IEnumSpatialReferenceSet.Next and back to this type.
 */
using System;

using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("50FDF99B-AF59-4D66-8759-8450CE8BD5B8")]
    public class ISpatialReferenceSet : ComObject<ISpatialReferenceSet>
    {
        [DllImport("SpatialReferences", EntryPoint = "ISpatialReferenceSet_get_Name")]
        private static extern int ISpatialReferenceSet_get_Name(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strName);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReferenceSet_get_Path")]
        private static extern int ISpatialReferenceSet_get_Path(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strPath);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReferenceSet_get_ParentSet")]
        private static extern int ISpatialReferenceSet_get_ParentSet(IntPtr ipI, out IntPtr ipSet);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReferenceSet_IsEmpty")]
        private static extern int ISpatialReferenceSet_IsEmpty(IntPtr ipI, out bool bIsEmpty);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReferenceSet_GetSubSets")]
        private static extern int ISpatialReferenceSet_GetSubSets(IntPtr ipI, out IntPtr ipSets);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReferenceSet_GetSubSetByName")]
        private static extern int ISpatialReferenceSet_GetSubSetByName(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, out IntPtr ipSet);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReferenceSet_CreateSubSet")]
        private static extern int ISpatialReferenceSet_CreateSubSet(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, out IntPtr ipSet);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReferenceSet_RenameSubSet")]
        private static extern int ISpatialReferenceSet_RenameSubSet(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strOldName, [MarshalAs(UnmanagedType.BStr)] string strNewName);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReferenceSet_DeleteSubSet")]
        private static extern int ISpatialReferenceSet_DeleteSubSet(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReferenceSet_DeleteAllSubSets")]
        private static extern int ISpatialReferenceSet_DeleteAllSubSets(IntPtr ipI);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReferenceSet_GetSpatialReferences")]
        private static extern int ISpatialReferenceSet_GetSpatialReferences(IntPtr ipI, out IntPtr ipNames);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReferenceSet_GetSpatialReferenceByName")]
        private static extern int ISpatialReferenceSet_GetSpatialReferenceByName(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, out IntPtr ipSpatialRef);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReferenceSet_SaveSpatialReference")]
        private static extern int ISpatialReferenceSet_SaveSpatialReference(IntPtr ipI, IntPtr ipSpatialRef);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReferenceSet_DeleteSpatialReference")]
        private static extern int ISpatialReferenceSet_DeleteSpatialReference(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName);

        [DllImport("SpatialReferences", EntryPoint = "ISpatialReferenceSet_DeleteAllSpatialReferences")]
        private static extern int ISpatialReferenceSet_DeleteAllSpatialReferences(IntPtr ipI);


        /// <summary>
        /// Name, Path and ParentSet are read-only and go through the shared GetProperty helper with
        /// their native getters.
        /// </summary>
        public string Name
        {
            get
            {
                return GetProperty(ISpatialReferenceSet_get_Name);
            }
        }
        public string Path
        {
            get
            {
                return GetProperty(ISpatialReferenceSet_get_Path);
            }
        }
        public ISpatialReferenceSet ParentSet
        {
            get
            {
                return GetProperty<ISpatialReferenceSet>(ISpatialReferenceSet_get_ParentSet);
            }
        }


        /// <summary>
        /// Creates a child under this set and returns it wrapped, with the name passed as a BSTR.
        /// How a repeated name is handled is decided natively and reaches the caller here only as a
        /// COMException if the HRESULT is negative.
        /// </summary>
        public ISpatialReferenceSet CreateSubSet(string Name)
        {
            IntPtr ipSet;
            int hr;

            hr = ISpatialReferenceSet_CreateSubSet(m_ip, Name, out ipSet);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }

            return GetInstance<ISpatialReferenceSet>(ipSet, false);
        }
        /// <summary>
        /// Clears the stored spatial references of this set. DeleteAllSubSets is a separate call
        /// for the child sets, and at this layer the two calls are independent.
        /// </summary>
        public void DeleteAllSpatialReferences()
        {
            int hr;
            hr = ISpatialReferenceSet_DeleteAllSpatialReferences(m_ip);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
        }
        public void DeleteAllSubSets()
        {
            int hr;
            hr = ISpatialReferenceSet_DeleteAllSubSets(m_ip);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
        }
        /// <summary>
        /// DeleteSpatialReference and DeleteSubSet remove one entry by name and return nothing, so
        /// the caller learns of success only by the absence of an exception.
        /// </summary>
        public void DeleteSpatialReference(string Name)
        {
            int hr;
            hr = ISpatialReferenceSet_DeleteSpatialReference(m_ip, Name);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
        }
        public void DeleteSubSet(string Name)
        {
            int hr;
            hr = ISpatialReferenceSet_DeleteSubSet(m_ip, Name);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
        }
        /// <summary>
        /// Looks up a reference by name and wraps the pointer as an ISpatialReference. The result
        /// can then be cast to IClone, IPersistStream or ISpatialReferenceEdit through the
        /// operators on that type.
        /// </summary>
        public ISpatialReference GetSpatialReferenceByName(string Name)
        {
            IntPtr ipSpatialRef;
            int hr;

            hr = ISpatialReferenceSet_GetSpatialReferenceByName(m_ip, Name, out ipSpatialRef);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }

            return GetInstance<ISpatialReference>(ipSpatialRef, false);
        }
        /// <summary>
        /// The native export fills a pointer that is wrapped as an IEnumName;
        /// GetSpatialReferenceByName is the call that takes a single name.
        /// </summary>
        public IEnumName GetSpatialReferences()
        {
            IntPtr ipNames;
            int hr;

            hr = ISpatialReferenceSet_GetSpatialReferences(m_ip, out ipNames);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }

            return GetInstance<IEnumName>(ipNames, false);
        }
        /// <summary>
        /// Returns the child set with the given name, wrapped in the same way as the result of
        /// CreateSubSet.
        /// </summary>
        public ISpatialReferenceSet GetSubSetByName(string Name)
        {
            IntPtr ipSet;
            int hr;
            hr = ISpatialReferenceSet_GetSubSetByName(m_ip, Name, out ipSet);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }

            return GetInstance<ISpatialReferenceSet>(ipSet, false);
        }
        /// <summary>
        /// The returned enumerator yields ISpatialReferenceSet objects again through Next, so a
        /// whole tree can be walked recursively by calling GetSubSets on each result.
        /// </summary>
        public IEnumSpatialReferenceSet GetSubSets()
        {
            IntPtr ipSets;
            int hr;
            hr = ISpatialReferenceSet_GetSubSets(m_ip, out ipSets);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }

            return GetInstance<IEnumSpatialReferenceSet>(ipSets, false);
        }
        /// <summary>
        /// The flag arrives as an out bool with default marshalling. It is returned only after the
        /// HRESULT check, so a failing call raises an exception and never yields an unset value.
        /// </summary>
        public bool IsEmpty()
        {
            bool bIsEmpty;
            int hr;
            hr = ISpatialReferenceSet_IsEmpty(m_ip, out bIsEmpty);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }

            return bIsEmpty;
        }
        /// <summary>
        /// Renames a child set; OldName and NewName pass through unchanged as two BSTRs.
        /// </summary>
        public void RenameSubSet(string OldName, string NewName)
        {
            int hr;
            hr = ISpatialReferenceSet_RenameSubSet(m_ip, OldName, NewName);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
        }
        /// <summary>
        /// SpatialRef is dereferenced for its m_ip without a null check, so a null argument raises
        /// a NullReferenceException before any native call.
        /// </summary>
        public void SaveSpatialReference(ISpatialReference SpatialRef)
        {
            int hr;
            hr = ISpatialReferenceSet_SaveSpatialReference(m_ip, SpatialRef.m_ip);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
        }
    }
}
