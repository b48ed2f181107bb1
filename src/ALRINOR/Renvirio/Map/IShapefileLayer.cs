/*
 * Declares no members of its own. It carries only a fixed GUID and explicit conversions, so code
 * that needs data or searching casts it to another wrapper such as IFeatureLayer. Each conversion
 * returns null for a null source. Otherwise it queries the same native object for the requested
 * interface.
 */
namespace ALRINOR.Renvirio.Map
{
    using System;
    using System.Runtime.InteropServices;
    using ALRINOR.Renvirio.GeoDatabase;
    
    #region IShapefileLayer
    [Guid("CBBFFBAB-80EE-4BDA-A541-4C4448488FC3")]
    public class IShapefileLayer : ComObject<IShapefileLayer>
    {
        #region Upgrade Conversions
        /// <summary>
        /// Like every conversion in this class, a null input gives null without calling into native
        /// code.
        /// </summary>
        public static explicit operator IShapefileLayer(IClone i)
        {
            return i == null ? null : i.QueryInterface<IShapefileLayer>();
        }
        public static explicit operator IClone(IShapefileLayer i)
        {
            return i == null ? null : i.QueryInterface<IClone>();
        }
        public static explicit operator IShapefileLayer(IPersistStream i)
        {
            return i == null ? null : i.QueryInterface<IShapefileLayer>();
        }
        public static explicit operator IPersistStream(IShapefileLayer i)
        {
            return i == null ? null : i.QueryInterface<IPersistStream>();
        }
        public static explicit operator IShapefileLayer(ILayer i)
        {
            return i == null ? null : i.QueryInterface<IShapefileLayer>();
        }
        public static explicit operator IShapefileLayer(IDataLayer i)
        {
            return i == null ? null : i.QueryInterface<IShapefileLayer>();
        }
        /// <summary>
        /// Pairs with the IFeatureLayer conversion defined in that type, so a shapefile layer can
        /// be cast to a feature layer to use Symbol, FeatureClass and Search, then cast back.
        /// </summary>
        public static explicit operator IShapefileLayer(IFeatureLayer i)
        {
            return i == null ? null : i.QueryInterface<IShapefileLayer>();
        }
        public static explicit operator IObjectClassPermissions(IShapefileLayer i)
        {
            return i == null ? null : i.QueryInterface<IObjectClassPermissions>();
        }
        public static explicit operator IShapefileLayer(IObjectClassPermissions i)
        {
            return i == null ? null : i.QueryInterface<IShapefileLayer>();
        }

        #endregion Upgrade Conversions
    }
    #endregion IShapefileLayer
}
