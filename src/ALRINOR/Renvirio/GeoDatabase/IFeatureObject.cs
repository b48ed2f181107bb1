/*
 * Wraps a native feature object and converts it to and from other object wrappers by querying the
 * wrapped object for the requested interface. A null source yields null and no query is made.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using System.Runtime.InteropServices;

    [Guid("85EEF8BB-5871-4F75-9D20-4B69C0274BB3")]
    public class IFeatureObject : _IGeoObject
    {
        /// <summary>
        /// Conversions out to IObject and IGeoObject are implicit, so a feature object can be
        /// passed where those are expected. Conversions in from IRow, IObject and IGeoObject need
        /// an explicit cast.
        /// </summary>
        public static implicit operator IObject(IFeatureObject i)
        {
            return i == null ? null : i.QueryInterface<IObject>();
        }

        public static implicit operator IGeoObject(IFeatureObject i)
        {
            return i == null ? null : i.QueryInterface<IGeoObject>();
        }

        public static explicit operator IFeatureObject(
            IRow i)
        {
            return i == null ? null : i.QueryInterface<IFeatureObject>();
        }

        public static explicit operator IFeatureObject(
            IObject i)
        {
            return i == null ? null : i.QueryInterface<IFeatureObject>();
        }

        public static explicit operator IFeatureObject(
            IGeoObject i)
        {
            return i == null ? null : i.QueryInterface<IFeatureObject>();
        }
    }
}
