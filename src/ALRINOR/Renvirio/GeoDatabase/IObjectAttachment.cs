/*
 * Exposes one attachment of an object through P/Invoke calls into the native DataSources library,
 * each passing the wrapped interface pointer m_ip as its first argument. Properties go through the
 * inherited GetProperty and SetProperty helpers, each given a delegate bound to the matching
 * native accessor. Methods call their import directly and turn a negative HRESULT into a
 * COMException. Id, Name, Description, ContentType and Filename can be read and written, while
 * Object and Date can only be read. Save and Delete act on the attachment, and IsNew and IsDeleted
 * report its state.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("A48DF999-DF90-4BA2-B7DD-BB06F4C29D27")]
    public class IObjectAttachment : ComObject<IObjectAttachment>
    {
        public int Id
        {
            set
            {
                SetProperty(new dlgSetIntProperty(IObjectAttachment_put_Id), value);
            }
            get
            {
                return GetProperty(new dlgGetIntProperty(IObjectAttachment_get_Id));
            }
        }

        /// <summary>
        /// Returns the related object as an IObject wrapper, built from the interface pointer that
        /// the native getter hands back.
        /// </summary>
        public IObject Object
        {
            get
            {
                return GetProperty<IObject>(new dlgGetInterfaceProperty(IObjectAttachment_get_Object));
            }
        }

        public string Name
        {
            set
            {
                SetProperty(new dlgSetStringProperty(IObjectAttachment_put_Name), value);
            }
            get
            {
                return GetProperty(new dlgGetStringProperty(IObjectAttachment_get_Name));
            }
        }

        public string Description
        {
            set
            {
                SetProperty(new dlgSetStringProperty(IObjectAttachment_put_Description), value);
            }
            get
            {
                return GetProperty(new dlgGetStringProperty(IObjectAttachment_get_Description));
            }
        }

        public string ContentType
        {
            set
            {
                SetProperty(new dlgSetStringProperty(IObjectAttachment_put_ContentType), value);
            }
            get
            {
                return GetProperty(new dlgGetStringProperty(IObjectAttachment_get_ContentType));
            }
        }

        public string Filename
        {
            set
            {
                SetProperty(new dlgSetStringProperty(IObjectAttachment_put_Filename), value);
            }
            get
            {
                return GetProperty(new dlgGetStringProperty(IObjectAttachment_get_Filename));
            }
        }

        /// <summary>
        /// The native value is a double in OLE Automation date form: whole days from the OLE epoch,
        /// with the time of day as a fraction. For example, 2.5 means noon two days after that
        /// epoch. FromOADate turns it into a DateTime. There is no setter, so the date can only be
        /// read here.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return GetProperty(new dlgGetDoubleProperty(IObjectAttachment_get_Date)).FromOADate();
            }
        }

        public void Save()
        {
            int hResult = IObjectAttachment_Save(m_ip);
            // HRESULT failure codes have the high bit set, so they are negative as an int. Success
            // codes such as S_FALSE (1) are positive and pass without an exception.
            if (hResult < 0)
                throw new COMException("Failed to call method.", hResult);
        }
        public void Delete()
        {
            int hResult = IObjectAttachment_Delete(m_ip);
            if (hResult < 0)
                throw new COMException("Failed to call method.", hResult);
        }
        /// <summary>
        /// The native BOOL is read into a Boolean out parameter with default P/Invoke marshaling,
        /// where any nonzero 4-byte value becomes true.
        /// </summary>
        public bool IsNew()
        {
            Boolean pOut0;
            int hResult = IObjectAttachment_IsNew(m_ip, out pOut0);
            if (hResult < 0)
                throw new COMException("Failed to call method.", hResult);

            return pOut0;
        }
        public bool IsDeleted()
        {
            Boolean pOut1;
            int hResult = IObjectAttachment_IsDeleted(m_ip, out pOut1);
            if (hResult < 0)
                throw new COMException("Failed to call method.", hResult);

            return pOut1;
        }

        /// <summary>
        /// All imports use StdCall and return an HRESULT as an int. They are private, so only the
        /// wrappers in this class call them, and those wrappers check the sign.
        /// </summary>
        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachment_put_Id(IntPtr ipI, int nId);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachment_get_Id(IntPtr ipI, out int nId);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachment_get_Object(IntPtr ipI, out IntPtr Object);

        /// <summary>
        /// BStr marshaling makes a BSTR copy of the managed string for the call and frees it
        /// afterwards. A null string is sent as a null BSTR.
        /// </summary>
        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachment_put_Name(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName);

        /// <summary>
        /// For out BStr parameters, the marshaler builds a managed string from the returned BSTR
        /// and then frees that BSTR, so callers never handle native string memory.
        /// </summary>
        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachment_get_Name(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strName);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachment_put_Description(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strDescription);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachment_get_Description(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string bstrDescription);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachment_put_ContentType(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strContentType);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachment_get_ContentType(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string bstrContentType);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachment_put_Filename(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strFilename);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachment_get_Filename(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string bstrFilename);

        /// <summary>
        /// Only a getter is imported for the date, which matches the read-only Date property.
        /// </summary>
        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachment_get_Date(IntPtr ipI, out double pdtVal);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachment_Save(IntPtr ipI);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachment_Delete(IntPtr ipI);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachment_IsNew(IntPtr ipI, out Boolean bIsNew);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int IObjectAttachment_IsDeleted(IntPtr ipI, out Boolean bIsDeleted);
    }
}
