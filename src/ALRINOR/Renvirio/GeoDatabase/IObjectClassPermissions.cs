/*
 * Exposes the edit permissions of a feature class: create, update and delete flags and an edit
 * restriction level. Each property pairs a put entry point and a get entry point in DataSources
 * and forwards through the inherited SetProperty and GetProperty helpers. This class declares no
 * fields that would hold a managed copy of the values. A caller reaches the wrapper from an
 * IFeatureClass through the explicit conversion at the end, which queries the same native object
 * for this interface.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GeoDatabase
{
    /// <summary>
    /// Applies permission to a featureclass
    /// </summary>
    [Guid("AD5FC086-6453-4A3D-831D-ABDD0F967952")]
    public class IObjectClassPermissions : ComObject<IObjectClassPermissions>
    {
        #region Externals
        /// <summary>
        /// The flags cross as plain bool parameters, so the default P/Invoke marshalling applies,
        /// which is a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("DataSources", EntryPoint = "IObjectClassPermissions_put_CreateObjects")]
        static extern int IObjectClassPermissions_put_CreateObjects(IntPtr ipI, bool bAllowed);
        [DllImport("DataSources", EntryPoint = "IObjectClassPermissions_get_CreateObjects")]
        static extern int IObjectClassPermissions_get_CreateObjects(IntPtr ipI, out bool bAllowed);
        [DllImport("DataSources", EntryPoint = "IObjectClassPermissions_put_UpdateObjects")]
        static extern int IObjectClassPermissions_put_UpdateObjects(IntPtr ipI, bool bAllowed);
        [DllImport("DataSources", EntryPoint = "IObjectClassPermissions_get_UpdateObjects")]
        static extern int IObjectClassPermissions_get_UpdateObjects(IntPtr ipI, out bool bAllowed);
        [DllImport("DataSources", EntryPoint = "IObjectClassPermissions_put_DeleteObjects")]
        static extern int IObjectClassPermissions_put_DeleteObjects(IntPtr ipI, bool bAllowed);
        [DllImport("DataSources", EntryPoint = "IObjectClassPermissions_get_DeleteObjects")]
        static extern int IObjectClassPermissions_get_DeleteObjects(IntPtr ipI, out bool bAllowed);
        /// <summary>
        /// The restriction travels as a plain int, and the EditRestrictions property casts to and
        /// from alrinorObjectEditRestrictionType at the boundary.
        /// </summary>
        [DllImport("DataSources", EntryPoint = "IObjectClassPermissions_put_EditRestrictions")]
        static extern int IObjectClassPermissions_put_EditRestrictions(IntPtr ipI, int eRestriction);
        [DllImport("DataSources", EntryPoint = "IObjectClassPermissions_get_EditRestrictions")]
        static extern int IObjectClassPermissions_get_EditRestrictions(IntPtr ipI, out int eRestriction);
        #endregion

        /// <summary>
        /// Flag that determines whether new objects can be created in the featureclass or not.
        /// </summary>
        public bool CreateObjects
        {
            // Each flag is set and read independently, so changing one flag does not go through
            // the others.
            set { SetProperty(IObjectClassPermissions_put_CreateObjects, value); }
            get { return GetProperty(IObjectClassPermissions_get_CreateObjects); }
        }

        /// <summary>
        /// Flag that determines whether objects in the featureclass can be updated or not.
        /// </summary>
        public bool UpdateObjects
        {
            set { SetProperty(IObjectClassPermissions_put_UpdateObjects, value); }
            get { return GetProperty(IObjectClassPermissions_get_UpdateObjects); }
        }

        /// <summary>
        /// Flag that determines whether objects in the featureclass can be deleted or not.
        /// </summary>
        public bool DeleteObjects
        {
            set { SetProperty(IObjectClassPermissions_put_DeleteObjects, value); }
            get { return GetProperty(IObjectClassPermissions_get_DeleteObjects); }
        }

        /// <summary>
        /// Edit restrictions of the objects in the featureclass.
        /// </summary>
        public alrinorObjectEditRestrictionType EditRestrictions
        {
            // The enum is cast to int for the native call and the returned int is cast back
            // without a range check. A native value outside the named members therefore arrives as
            // that bare number.
            set { SetProperty(IObjectClassPermissions_put_EditRestrictions, (int)value); }
            get { return (alrinorObjectEditRestrictionType)GetProperty(IObjectClassPermissions_get_EditRestrictions); }
        }
        /// <summary>
        /// In this class, IFeatureClass is the only source and target type for conversion. A null
        /// input gives null without a QueryInterface call.
        /// </summary>
        public static explicit operator IObjectClassPermissions(IFeatureClass i) { return i != null ? i.QueryInterface<IObjectClassPermissions>() : null; }
        public static explicit operator IFeatureClass(IObjectClassPermissions i) { return i != null ? i.QueryInterface<IFeatureClass>() : null; }
    }
}
