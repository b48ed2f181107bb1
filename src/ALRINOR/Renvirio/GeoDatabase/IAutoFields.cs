/*
 * Wraps native auto-field interfaces from the DataSources library as managed classes that each
 * hold an interface pointer in m_ip and forward calls to exported functions. IAutoFields switches
 * an activation state on and off and reports it. _IAutoField carries the read-only members shared
 * by IAutoField and IAutoAccuracyField, and IAutoAccuracyField adds a writable accuracy type.
 * Methods that call native code directly turn a negative status into a COMException carrying that
 * code, while properties hand the entry point to the base GetProperty and SetProperty helpers. The
 * conversion operators move between wrappers by asking the underlying object for another interface
 * with QueryInterface, and a null wrapper converts to null.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Exposes an on/off switch on the native object: Activate and Deactivate change it and Active
    /// reads it back, each in one native call, with no managed state kept between them.
    /// </summary>
    [Guid("A65F7AED-D25B-4A46-9136-1D45A0682B76")]
    public class IAutoFields : ComObject<IAutoFields>
    {
        /// <summary>
        /// Each entry point takes the raw interface pointer of this wrapper, and the int result
        /// follows the COM status convention in which negative values mean failure.
        /// </summary>
        [DllImport("DataSources", EntryPoint = "IAutoFields_Activate")]
        private static extern int IAutoFields_Activate(IntPtr ipI);

        public void Activate()
        {
            // Call method
            int nRet = IAutoFields_Activate(m_ip);

            // Check for failure
            if (nRet < 0)
            {
                // Only negative codes fail, so a positive status such as 1 counts as success and
                // the method returns normally.
                throw new COMException("Failed to call method.", nRet);
            }
        }

        [DllImport("DataSources", EntryPoint = "IAutoFields_Deactivate")]
        private static extern int IAutoFields_Deactivate(IntPtr ipI);

        public void Deactivate()
        {
            // Call method
            int nRet = IAutoFields_Deactivate(m_ip);

            // Check for failure
            if (nRet < 0)
            {
                throw new COMException("Failed to call method.", nRet);
            }
        }

        [DllImport("DataSources", EntryPoint = "IAutoFields_Active")]
        private static extern int IAutoFields_Active(IntPtr ipI, out bool bActive);

        /// <summary>
        /// The flag is returned only when the status is non-negative; on failure a COMException is
        /// thrown and the out value is discarded.
        /// </summary>
        public bool Active()
        {
            // Call method
            bool bActive;
            int nRet = IAutoFields_Active(m_ip, out bActive);

            // Check for failure
            if (nRet < 0)
            {
                throw new COMException("Failed to call method.", nRet);
            }

            // Return out parameter(s)
            return bActive;
        }

        #region type casts

        /// <summary>
        /// Each operator returns null for a null input and otherwise obtains the target wrapper
        /// from QueryInterface on the wrapped object, not from a reference conversion.
        /// </summary>
        public static explicit operator IAutoFields(IFeatureObject i)
        {
            return i != null ? i.QueryInterface<IAutoFields>() : null;
        }

        public static explicit operator IFeatureObject(IAutoFields i)
        {
            return i != null ? i.QueryInterface<IFeatureObject>() : null;
        }

        public static explicit operator IAutoFields(IObject i)
        {
            return i != null ? i.QueryInterface<IAutoFields>() : null;
        }

        public static explicit operator IObject(IAutoFields i)
        {
            return i != null ? i.QueryInterface<IObject>() : null;
        }

        #endregion
    }

    /// <summary>
    /// Shared base for IAutoField and IAutoAccuracyField. Because it binds the generic ComObject to
    /// IAutoField, both subclasses inherit the same read-only members: the auto-field kind, the
    /// triggering modification event, the value builder and two capability checks.
    /// </summary>
    [Guid("47C05C12-D142-4B38-B66C-6C547785D068")]
    public class _IAutoField : ComObject<IAutoField>
    {
        [DllImport("DataSources", EntryPoint = "IAutoField_get_Type")]
        private static extern int IAutoField_get_Type(IntPtr ipI, out int peType);

        /// <summary>
        /// The native getter yields an int that is cast to the enum; C# allows codes outside the
        /// enum's declared members, so an unknown native code comes back as an unnamed enum value
        /// rather than an error.
        /// </summary>
        public alrinorAutoFieldType Type
        {
            get
            {
                return (alrinorAutoFieldType)base.GetProperty(IAutoField_get_Type);
            }
        }

        [DllImport("DataSources", EntryPoint = "IAutoField_get_EventType")]
        private static extern int IAutoField_get_EventType(IntPtr ipI, out int peType);

        public alrinorObjectModificationEvent EventType
        {
            get
            {
                return (alrinorObjectModificationEvent)base.GetProperty(IAutoField_get_EventType);
            }
        }

        [DllImport("DataSources", EntryPoint = "IAutoField_get_ValueBuilder")]
        private static extern int IAutoField_get_ValueBuilder(IntPtr ipI, out IntPtr ipValueBuilder);

        /// <summary>
        /// Uses the generic GetProperty overload because the native getter hands back an interface
        /// pointer that is wrapped as IAutoValueBuilder.
        /// </summary>
        public IAutoValueBuilder ValueBuilder
        {
            get
            {
                return base.GetProperty<IAutoValueBuilder>(IAutoField_get_ValueBuilder);
            }
        }

        [DllImport("DataSources", EntryPoint = "IAutoField_CanBeUsedBy")]
        private static extern int IAutoField_CanBeUsedBy(IntPtr ipI, IntPtr ipFeatureClass, out bool bCanBeUsedBy);

        public bool CanBeUsedBy(IFeatureClass ftClass)
        {
            // Call method
            bool bCanBeUsedBy;
            // A null feature class is sent as IntPtr.Zero, so the native side decides how to
            // handle it; the call reads the other wrapper's m_ip directly.
            int nRet = IAutoField_CanBeUsedBy(m_ip, ftClass != null ? ftClass.m_ip : IntPtr.Zero, out bCanBeUsedBy);

            // Check for failure
            if (nRet < 0)
            {
                throw new COMException("Failed to call method.", nRet);
            }

            // Return out parameter(s)
            return bCanBeUsedBy;
        }

        [DllImport("DataSources", EntryPoint = "IAutoField_SupportsDataType")]
        private static extern int IAutoField_SupportsDataType(IntPtr ipI, alrinorFieldType eFieldType, out bool bSupportsDataType);

        /// <summary>
        /// The field type enum is marshaled as its underlying integer, and the native answer is
        /// returned only when the status is non-negative.
        /// </summary>
        public bool SupportsDataType(alrinorFieldType eFieldType)
        {
            // Call method
            bool bSupportsDataType;
            int nRet = IAutoField_SupportsDataType(m_ip, eFieldType, out bSupportsDataType);

            // Check for failure
            if (nRet < 0)
            {
                throw new COMException("Failed to call method.", nRet);
            }

            // Return out parameter(s)
            return bSupportsDataType;
        }
    }

    /// <summary>
    /// Adds nothing to the _IAutoField members except conversions to and from the clone and field
    /// interfaces.
    /// </summary>
    [Guid("F96A168F-D154-47F3-8084-93C316E5749D")]
    public class IAutoField : _IAutoField
    {
        #region type casts

        public static explicit operator IAutoField(IClone i)
        {
            return i != null ? i.QueryInterface<IAutoField>() : null;
        }

        public static explicit operator IClone(IAutoField i)
        {
            return i != null ? i.QueryInterface<IClone>() : null;
        }

        public static explicit operator IAutoField(IField i)
        {
            return i != null ? i.QueryInterface<IAutoField>() : null;
        }

        public static explicit operator IField(IAutoField i)
        {
            return i != null ? i.QueryInterface<IField>() : null;
        }

        public static explicit operator IField2(IAutoField i)
        {
            return i != null ? i.QueryInterface<IField2>() : null;
        }

        public static explicit operator IAutoField(IField2 i)
        {
            return i != null ? i.QueryInterface<IAutoField>() : null;
        }

        #endregion
    }

    /// <summary>
    /// Extends the shared auto-field members with a settable accuracy type; its Type, EventType and
    /// ValueBuilder come from _IAutoField.
    /// </summary>
    [Guid("76218F02-9763-4B9C-A024-96A678964FD2")]
    public class IAutoAccuracyField : _IAutoField
    {
        [DllImport("DataSources", EntryPoint = "IAutoAccuracyField_put_AccuracyType")]
        private static extern int IAutoAccuracyField_put_AccuracyType(IntPtr ipI, int eType);

        [DllImport("DataSources", EntryPoint = "IAutoAccuracyField_get_AccuracyType")]
        private static extern int IAutoAccuracyField_get_AccuracyType(IntPtr ipI, out int peType);

        public alrinorAutoAccuracyFieldType AccuracyType
        {
            set
            {
                // The enum is widened to int for the native setter and the getter casts the int
                // back, so any value stored natively round-trips even if it has no named member.
                base.SetProperty(IAutoAccuracyField_put_AccuracyType, (int)value);
            }
            get
            {
                return (alrinorAutoAccuracyFieldType)base.GetProperty(IAutoAccuracyField_get_AccuracyType);
            }
        }

        #region type casts

        /// <summary>
        /// Declared implicit, so it applies without a cast, but the result is still obtained
        /// through QueryInterface rather than returned as is.
        /// </summary>
        public static implicit operator IAutoField(IAutoAccuracyField i)
        {
            return i != null ? i.QueryInterface<IAutoField>() : null;
        }

        public static explicit operator IAutoAccuracyField(IField i)
        {
            return i != null ? i.QueryInterface<IAutoAccuracyField>() : null;
        }

        public static explicit operator IField(IAutoAccuracyField i)
        {
            return i != null ? i.QueryInterface<IField>() : null;
        }

        public static explicit operator IField2(IAutoAccuracyField i)
        {
            return i != null ? i.QueryInterface<IField2>() : null;
        }

        public static explicit operator IAutoAccuracyField(IField2 i)
        {
            return i != null ? i.QueryInterface<IAutoAccuracyField>() : null;
        }

        /// <summary>
        /// Narrowing from IAutoField stays explicit, so the caller has to ask for it, and the
        /// outcome is whatever QueryInterface returns.
        /// </summary>
        public static explicit operator IAutoAccuracyField(IAutoField i)
        {
            return i != null ? i.QueryInterface<IAutoAccuracyField>() : null;
        }

        #endregion
    }
}
