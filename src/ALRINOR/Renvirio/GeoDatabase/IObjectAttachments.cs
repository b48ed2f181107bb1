/*
 * Gives access to the attachments of an object. It can count them, fetch one by index, ask native
 * code for a new one and invoke a native refresh. Each call passes the wrapped pointer m_ip to the
 * DataSources library and throws a COMException on a negative HRESULT. Attachments come back as
 * IObjectAttachment wrappers built by GetInstance from the returned pointer.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("6EAB2DDE-CC19-44BA-A8C8-6CC6D8C1F9FD")]
    public class IObjectAttachments : ComObject<IObjectAttachments>
    {
        public int NumAttachments
        {
            get
            {
                return GetProperty(new dlgGetIntProperty(IObjectAttachments_get_NumAttachments));
            }
        }

        public void Refresh()
        {
            int hResult = IObjectAttachments_Refresh(m_ip);
            if (hResult < 0)
                throw new COMException("Failed to call method.", hResult);
        }
        public IObjectAttachment CreateAttachment()
        {
            // The pointer starts at zero and is overwritten through the out argument. GetInstance
            // then wraps whatever pointer the native call produced.
            IntPtr ipAttachment = new IntPtr();
            int hResult = IObjectAttachments_CreateAttachment(m_ip, out ipAttachment);
            if (hResult < 0)
                throw new COMException("Failed to call method.", hResult);

            return ComObject<IObjectAttachments>.GetInstance<IObjectAttachment>(ipAttachment, false);
        }
        public IObjectAttachment GetAttachment(int nIndex)
        {
            IntPtr ipAttachment = new IntPtr();
            // nIndex goes to the native call unchanged, so the valid range, and what happens at or
            // beyond NumAttachments, are decided there. A failing HRESULT becomes a COMException
            // before any wrapping.
            int hResult = IObjectAttachments_GetAttachment(m_ip, nIndex, out ipAttachment);
            if (hResult < 0)
                throw new COMException("Failed to call method.", hResult);

            return ComObject<IObjectAttachments>.GetInstance<IObjectAttachment>(ipAttachment, false);
        }

        /// <summary>
        /// Both directions with IObject and IFeatureObject are explicit casts. Each returns null
        /// for a null source and otherwise queries the wrapped object for the target interface.
        /// </summary>
        public static explicit operator IObjectAttachments(IObject i)
        {
            return i == null ? null : i.QueryInterface<IObjectAttachments>();
        }

        public static explicit operator IObject(IObjectAttachments i)
        {
            return i == null ? null : i.QueryInterface<IObject>();
        }

        public static explicit operator IObjectAttachments(IFeatureObject i)
        {
            return i == null ? null : i.QueryInterface<IObjectAttachments>();
        }

        public static explicit operator IFeatureObject(IObjectAttachments i)
        {
            return i == null ? null : i.QueryInterface<IFeatureObject>();
        }

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachments_get_NumAttachments(IntPtr ipI, out int nNumAttachments);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachments_Refresh(IntPtr ipI);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachments_CreateAttachment(IntPtr ipI, out IntPtr Attachment);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachments_GetAttachment(IntPtr ipI, int nIndex, out IntPtr Attachment);
    }
}
