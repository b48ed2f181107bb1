using ALRINOR.Renvirio.Geometry;
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Map
{
    /// <summary>
    /// Represents a composite of graphic objects.
    /// </summary>
    [Guid("273EBFBC-62CB-4A76-8A89-D148912F94FC")]
    public class ICompositeGraphicObject : _IGraphicObject, IGraphicObjectContainer
    {
        #region IGraphicObjectContainer
        #region Import
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "IGraphicObjectContainer_get_NumObjects")]
        static extern int IGraphicObjectContainer_get_NumObjects(IntPtr ipI, out int nNumObjects);
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "IGraphicObjectContainer_GetObject")]
        static extern int IGraphicObjectContainer_GetObject(IntPtr ipI, int lIndex, out IntPtr ipObject);
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "IGraphicObjectContainer_GetObjectById")]
        static extern int IGraphicObjectContainer_GetObjectById(IntPtr ipI, long lId, out IntPtr ipObject);
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "IGraphicObjectContainer_AddObject")]
        static extern int IGraphicObjectContainer_AddObject(IntPtr ipI, IntPtr ipObject);
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "IGraphicObjectContainer_InsertObject")]
        static extern int IGraphicObjectContainer_InsertObject(IntPtr ipI, int lIndex, IntPtr ipObject);
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "IGraphicObjectContainer_MoveObject")]
        static extern int IGraphicObjectContainer_MoveObject(IntPtr ipI, IntPtr ipObject, int lTgtIndex);
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "IGraphicObjectContainer_RemoveObject")]
        static extern int IGraphicObjectContainer_RemoveObject(IntPtr ipI, IntPtr ipObject);
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "IGraphicObjectContainer_RemoveObjectById")]
        static extern int IGraphicObjectContainer_RemoveObjectById(IntPtr ipI, long nId);
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "IGraphicObjectContainer_RemoveObjectAtIndex")]
        static extern int IGraphicObjectContainer_RemoveObjectAtIndex(IntPtr ipI, int nIndex);
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "IGraphicObjectContainer_RemoveAllObjects")]
        static extern int IGraphicObjectContainer_RemoveAllObjects(IntPtr ipI);
        #endregion
        #region Methods
        /// <summary>Number of objects in this composite.</summary>
        public int NumObjects
        {
            get
            {
                return GetProperty(IGraphicObjectContainer_get_NumObjects);
            }
        }

        /// <summary>Gets an index of an object.</summary>
        /// <param name="nIndex">Index of the object</param>
        /// <returns>The object stored at the index</returns>
        public IGraphicObject GetObject(int nIndex)
        {
            IntPtr m_ipObj;
            int hr = IGraphicObjectContainer_GetObject(m_ip,nIndex,out m_ipObj);
            if(hr < 0) throw new COMException("Failed to call method.", hr);
            return ComObject<_IGraphicObject>.GetInstance<IGraphicObject>(m_ipObj);
        }
        /// <summary>Searches for an object with specified id.</summary>
        /// <param name="nId">Id of the object</param>
        /// <returns>The object stored with the id, if any. Null otherwise.</returns>
        public IGraphicObject GetObjectById(long nId)
        {
            IntPtr m_ipObj;
            int hr = IGraphicObjectContainer_GetObjectById(m_ip, nId, out m_ipObj);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
            return ComObject<_IGraphicObject>.GetInstance<IGraphicObject>(m_ipObj);
        }

        /// <summary>Adds an object to the end of the container.</summary>
        /// <param name="Obj">Object to add</param>
        public void AddObject(IGraphicObject Obj)
        {
            int hr = IGraphicObjectContainer_AddObject(m_ip, Obj.m_ip);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
        }

        /// <summary>Insertes an object at a specified index.</summary>
        /// <param name="nIndex">Index to insert at</param>
        /// <param name="Obj">Object to insert</param>
        public void InsertObject(int nIndex, IGraphicObject Obj)
        {
            int hr = IGraphicObjectContainer_InsertObject(m_ip, nIndex, Obj.m_ip);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
        }

        /// <summary>Moves an object to another index.</summary>
        /// <param name="Obj">Object to move</param>
        /// <param name="nTgtIndex">Target index</param>
        public void MoveObject(IGraphicObject Obj, int nTgtIndex)
        {
            int hr = IGraphicObjectContainer_MoveObject(m_ip, Obj.m_ip, nTgtIndex);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
        }

        /// <summary>Removes the specified object.</summary>
        /// <param name="Obj">Object to remove</param>
        /// <remarks>If object is not in the container, nothing happens.
        /// </remarks>
        public void RemoveObject(IGraphicObject Obj)
        {
            int hr = IGraphicObjectContainer_RemoveObject(m_ip, Obj.m_ip);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
        }

        public void RemoveObjectById(long nId)
        {
            int hr = IGraphicObjectContainer_RemoveObjectById(m_ip, nId);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
        }

        /// <summary>Removes the object at the specified index.</summary>
        /// <param name="nIndex">Index of the object to remove</param>
        /// <remarks>If nIndex is out of bounds, nothing happens.</remarks>
        public void RemoveObjectAtIndex(int nIndex)
        {
            int hr = IGraphicObjectContainer_RemoveObjectAtIndex(m_ip, nIndex);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
        }

        /// <summary>Removes all objects from the container.</summary>
        public void RemoveAllObjects()
        {
            int hr = IGraphicObjectContainer_RemoveAllObjects(m_ip);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
        }
        #endregion
        #endregion

        /// <summary>
        /// Cast to this class
        /// </summary>
        public static explicit operator ICompositeGraphicObject(IGraphicObject i)
        {
            if (i != null) return i.QueryInterface<ICompositeGraphicObject>();
            return null;
        }
    }

    /// <summary>
    /// Cursor to travers graphic object containers.
    /// </summary>
    [Guid("A073D9CE-5C79-4FFA-A2CD-646FFBB463F0")]
    public class IGraphicObjectCursor : ComObject<IGraphicObjectCursor>
    {
        #region Import
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "IGraphicObjectCursor_Reset")]
        static extern int IGraphicObjectCursor_Reset(IntPtr ipI);
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "IGraphicObjectCursor_NextObject")]
        static extern int IGraphicObjectCursor_NextObject(IntPtr ipI,out IntPtr ipObj);
        #endregion
        #region Methods
        /// <summary>Resets the cursor to the start.</summary>
        public void Reset()
        {
            int hr = IGraphicObjectCursor_Reset(m_ip);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
        }

        /// <summary>The next object or null if not available.</summary>
        public IGraphicObject NextObject()
        {
            IntPtr m_ipObj;
            int hr = IGraphicObjectCursor_NextObject(m_ip,out m_ipObj);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
            return ComObject<IGraphicObjectCursor>.GetInstance<IGraphicObject>(m_ipObj);
        }
        #endregion
    }
}
