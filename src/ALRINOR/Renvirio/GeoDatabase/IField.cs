/*
 * Wraps the native field definition. _IField holds the shared members, and IField and IField2 both
 * derive from it, with IField2 adding an inheritable flag. Simple values go through the base
 * GetProperty and SetProperty helpers, strings cross as BSTRs, and object references go by raw
 * interface pointer. The default value is packed into a ComVariant that is released after the
 * call. Several flags are write-only properties paired with Is methods that read them, so setting
 * and reading use different members.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using ALRINOR.Renvirio.SpatialReferences;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Base for both field wrappers; binding ComObject to IField means IField2 shares that same
    /// generic base.
    /// </summary>
    [Guid("E33463A4-1770-42CB-BB11-E07DFFA608B4")]
    public class _IField : ComObject<IField>
    {
        [DllImport("DataSources", EntryPoint = "IField_put_Name")]
        private static extern int IField_put_Name(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName);

        [DllImport("DataSources", EntryPoint = "IField_get_Name")]
        private static extern int IField_get_Name(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strName);

        /// <summary>
        /// The BStr marshaling makes the interop layer allocate and free the native string on each
        /// call.
        /// </summary>
        public string Name
        {
            set
            {
                base.SetProperty(IField_put_Name, value);
            }
            get
            {
                return base.GetProperty(IField_get_Name);
            }
        }

        [DllImport("DataSources", EntryPoint = "IField_put_AliasName")]
        private static extern int IField_put_AliasName(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName);

        [DllImport("DataSources", EntryPoint = "IField_get_AliasName")]
        private static extern int IField_get_AliasName(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strName);

        public string AliasName
        {
            set
            {
                base.SetProperty(IField_put_AliasName, value);
            }
            get
            {
                return base.GetProperty(IField_get_AliasName);
            }
        }

        [DllImport("DataSources", EntryPoint = "IField_put_Type")]
        private static extern int IField_put_Type(IntPtr ipI, int eType);

        [DllImport("DataSources", EntryPoint = "IField_get_Type")]
        private static extern int IField_get_Type(IntPtr ipI, out int eType);

        /// <summary>
        /// The field type enum travels as an int, and the cast allows values with no named member.
        /// </summary>
        public alrinorFieldType Type
        {
            set
            {
                base.SetProperty(IField_put_Type, (int)value);
            }
            get
            {
                return (alrinorFieldType)base.GetProperty(IField_get_Type);
            }
        }

        [DllImport("DataSources", EntryPoint = "IField_putref_Unit")]
        private static extern int IField_putref_Unit(IntPtr ipI, IntPtr ipUnit);

        [DllImport("DataSources", EntryPoint = "IField_get_Unit")]
        private static extern int IField_get_Unit(IntPtr ipI, out IntPtr ipUnit);

        /// <summary>
        /// A null unit is passed as IntPtr.Zero through the putref entry point, and the getter
        /// wraps the returned pointer as IScalarReference.
        /// </summary>
        public IScalarReference Unit
        {
            set
            {
                base.SetProperty<IScalarReference>(IField_putref_Unit, value != null ? value.m_ip : IntPtr.Zero);
            }
            get
            {
                return base.GetProperty<IScalarReference>(IField_get_Unit);
            }
        }

        [DllImport("DataSources", EntryPoint = "IField_putref_Domain")]
        private static extern int IField_putref_Domain(IntPtr ipI, IntPtr ipDomain);

        [DllImport("DataSources", EntryPoint = "IField_get_Domain")]
        private static extern int IField_get_Domain(IntPtr ipI, out IntPtr ipDomain);

        /// <summary>
        /// Follows the same pointer pattern as Unit, so assigning null hands a null pointer to the
        /// native setter.
        /// </summary>
        public IDomain Domain
        {
            set
            {
                base.SetProperty<IDomain>(IField_putref_Domain, value != null ? value.m_ip : IntPtr.Zero);
            }
            get
            {
                return base.GetProperty<IDomain>(IField_get_Domain);
            }
        }

        [DllImport("DataSources", EntryPoint = "IField_put_DefaultValue")]
        private static extern int IField_put_DefaultValue(IntPtr ipI, IntPtr ipValue);

        [DllImport("DataSources", EntryPoint = "IField_get_DefaultValue")]
        private static extern int IField_get_DefaultValue(IntPtr ipI, IntPtr ipValue);

        /// <summary>
        /// The default value can be of any type, so it is carried in a ComVariant that native code
        /// reads from or writes into through a pointer.
        /// </summary>
        public object DefaultValue
        {
            set
            {
                // Create variant wrapper
                ComVariant comVariant = new ComVariant();
                // A managed wrapper deriving from ComObjectRoot is swapped for its IUnknown before
                // packing, so the variant holds a COM interface instead of the wrapper; other
                // values such as numbers or strings are packed as they are.
                try
                {
                    // Call method
                    // Refer to the variant representation in that case
                    object obj = value is ComObjectRoot ? ((ComObjectRoot)value).QueryInterface<IUnknown>() : value;
                    int nRet = IField_put_DefaultValue(m_ip, comVariant.FromObject(obj).ToIntPtr());

                    // Check for failure
                    if (nRet < 0)
                    {
                        throw new COMException("Failed to call method.", nRet);
                    }
                }
                finally
                {
                    // Release intermediate values
                    comVariant.Release();
                }
            }
            // Native code writes into the variant supplied by pointer. ToObject converts it inside
            // the try, so the conversion happens before the finally block releases the variant,
            // and that release runs on both success and failure.
            get
            {
                // Create variant wrapper
                ComVariant comVariant = new ComVariant();
                try
                {
                    // Call method
                    int nRet = IField_get_DefaultValue(m_ip, comVariant.ToIntPtr());

                    // Check for failure
                    if (nRet < 0)
                    {
                        throw new COMException("Failed to call method.", nRet);
                    }

                    // Refer to the variant representation in that case
                    return comVariant.ToObject();
                }
                finally
                {
                    // Release intermediate values
                    comVariant.Release();
                }
            }
        }

        [DllImport("DataSources", EntryPoint = "IField_put_Length")]
        private static extern int IField_put_Length(IntPtr ipI, int nLength);

        [DllImport("DataSources", EntryPoint = "IField_get_Length")]
        private static extern int IField_get_Length(IntPtr ipI, out int nLength);

        /// <summary>
        /// Forwarded as a plain int with no range check here, so a zero or negative length reaches
        /// native code unchanged.
        /// </summary>
        public int Length
        {
            set
            {
                base.SetProperty(IField_put_Length, value);
            }
            get
            {
                return base.GetProperty(IField_get_Length);
            }
        }

        [DllImport("DataSources", EntryPoint = "IField_IsSystemField")]
        private static extern int IField_IsSystemField(IntPtr ipI, out bool bIsSystemField);

        /// <summary>
        /// Read-only query with no matching setter; whether a field counts as a system field is
        /// decided natively.
        /// </summary>
        public bool IsSystemField()
        {
            // Call method
            bool bIsSystemField;
            int nRet = IField_IsSystemField(m_ip, out bIsSystemField);

            // Check for failure
            if (nRet < 0)
            {
                throw new COMException("Failed to call method.", nRet);
            }

            // Return out parameter(s)
            return bIsSystemField;
        }

        [DllImport("DataSources", EntryPoint = "IField_put_Editable")]
        private static extern int IField_put_Editable(IntPtr ipI, bool bIsEditable);

        /// <summary>
        /// Write-only, since the property has no getter; read the current state with IsEditable.
        /// </summary>
        public bool Editable
        {
            set
            {
                base.SetProperty(IField_put_Editable, value);
            }
        }

        [DllImport("DataSources", EntryPoint = "IField_IsEditable")]
        private static extern int IField_IsEditable(IntPtr ipI, out bool bIsEditable);

        public bool IsEditable()
        {
            // Call method
            bool bIsEditable;
            int nRet = IField_IsEditable(m_ip, out bIsEditable);

            // Check for failure
            if (nRet < 0)
            {
                throw new COMException("Failed to call method.", nRet);
            }

            // Return out parameter(s)
            return bIsEditable;
        }

        [DllImport("DataSources", EntryPoint = "IField_put_Required")]
        private static extern int IField_put_Required(IntPtr ipI, bool bIsRequired);

        /// <summary>
        /// Write-only like Editable; read the state back with IsRequired.
        /// </summary>
        public bool Required
        {
            set
            {
                base.SetProperty(IField_put_Required, value);
            }
        }

        [DllImport("DataSources", EntryPoint = "IField_IsRequired")]
        private static extern int IField_IsRequired(IntPtr ipI, out bool bIsRequired);

        public bool IsRequired()
        {
            // Call method
            bool bIsRequired;
            int nRet = IField_IsRequired(m_ip, out bIsRequired);

            // Check for failure
            if (nRet < 0)
            {
                throw new COMException("Failed to call method.", nRet);
            }

            // Return out parameter(s)
            return bIsRequired;
        }

        [DllImport("DataSources", EntryPoint = "IField_put_Nullable")]
        private static extern int IField_put_Nullable(IntPtr ipI, bool bIsNullable);

        /// <summary>
        /// Write-only; IsNullable reports the value.
        /// </summary>
        public bool Nullable
        {
            set
            {
                base.SetProperty(IField_put_Nullable, value);
            }
        }

        [DllImport("DataSources", EntryPoint = "IField_IsNullable")]
        private static extern int IField_IsNullable(IntPtr ipI, out bool bIsNullable);

        public bool IsNullable()
        {
            // Call method
            bool bIsNullable;
            int nRet = IField_IsNullable(m_ip, out bIsNullable);

            // Check for failure
            if (nRet < 0)
            {
                throw new COMException("Failed to call method.", nRet);
            }

            // Return out parameter(s)
            return bIsNullable;
        }
    }

    /// <summary>
    /// Adds no members beyond _IField, only conversions to and from IClone through QueryInterface.
    /// </summary>
    [Guid("C5C5045A-46B8-4E22-A68A-D658B058A5BA")]
    public class IField : _IField
    {
        public static explicit operator IField(IClone i)
        {
            return i != null ? i.QueryInterface<IField>() : null;
        }

        public static explicit operator IClone(IField i)
        {
            return i != null ? i.QueryInterface<IClone>() : null;
        }
    }

    /// <summary>
    /// A sibling of IField rather than a subclass: both derive from _IField, so an IField2 is not
    /// an IField reference and needs the operators below to convert.
    /// </summary>
    [Guid("6603991E-A8A7-497B-B144-3DF534DF673F")]
    public class IField2 : _IField
    {
        [DllImport("DataSources", EntryPoint = "IField2_put_Heritable")]
        private static extern int IField2_put_Heritable(IntPtr ipI, bool bIsHeritable);

        /// <summary>
        /// Write-only; read the flag back with IsHeritable.
        /// </summary>
        public bool Heritable
        {
            set
            {
                base.SetProperty(IField2_put_Heritable, value);
            }
        }

        [DllImport("DataSources", EntryPoint = "IField2_IsHeritable")]
        private static extern int IField2_IsHeritable(IntPtr ipI, out bool bIsHeritable);

        public bool IsHeritable()
        {
            // Call method
            bool bIsHeritable;
            int nRet = IField2_IsHeritable(m_ip, out bIsHeritable);

            // Check for failure
            if (nRet < 0)
            {
                throw new COMException("Failed to call method.", nRet);
            }

            // Return out parameter(s)
            return bIsHeritable;
        }

        #region type casts

        /// <summary>
        /// Declared implicit, so an IField2 can be used where an IField is expected, but the result
        /// is obtained by QueryInterface on the native object.
        /// </summary>
        public static implicit operator IField(IField2 i)
        {
            return i != null ? i.QueryInterface<IField>() : null;
        }

        public static explicit operator IField2(IClone i)
        {
            return i != null ? i.QueryInterface<IField2>() : null;
        }

        public static explicit operator IClone(IField2 i)
        {
            return i != null ? i.QueryInterface<IClone>() : null;
        }

        /// <summary>
        /// Narrowing back from IField stays explicit and relies on QueryInterface for the IField2
        /// interface.
        /// </summary>
        public static explicit operator IField2(IField i)
        {
            return i != null ? i.QueryInterface<IField2>() : null;
        }

        #endregion
    }
}
