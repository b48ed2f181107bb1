using System;
using System.Reflection;
using System.Runtime.Serialization;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// The units the user picked, one per kind of value (length, area, angle). Each is stored by its
    /// unit code; unset kinds default to meters, square meters and degrees.
    /// </summary>
    [Serializable]
    public class UnitSettings : PropertySet, IUnitSettings
    {
        public UnitSettings()
        {
        }

        protected UnitSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public static string Name => "ALRINOR.Renvirio.Framework.UnitSettings";

        public IScalarReference UnitOfLength
        {
            get { return GetUnitByType(alrinorScalarReferenceBaseType.alrinorScalarRefLength); }
            set { SetUnitByType(alrinorScalarReferenceBaseType.alrinorScalarRefLength, value); }
        }

        public IScalarReference UnitOfArea
        {
            get { return GetUnitByType(alrinorScalarReferenceBaseType.alrinorScalarRefAreas); }
            set { SetUnitByType(alrinorScalarReferenceBaseType.alrinorScalarRefAreas, value); }
        }

        /// <summary>
        /// A distance in meters in the unit of length, with its abbreviation, e.g. "0.25 ft".
        /// With bAutoFormat the number of decimals falls as the value grows.
        /// </summary>
        public string ConvertDistanceToString(double dVal, bool bAutoFormat = false)
        {
            IScalarReference unit = UnitOfLength;
            double dConverted = new ScalarReferenceFactoryClass().GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitMeters).Convert(dVal, unit);
            string strFormat = !bAutoFormat ? "0.000" : Math.Abs(dConverted) < 10 ? "0.00" : Math.Abs(dConverted) < 100 ? "0.0" : "0";
            return string.Format("{0} {1}", dConverted.ToString(strFormat), unit.Abbreviation);
        }

        public IScalarReference GetUnitByType(alrinorScalarReferenceBaseType eType)
        {
            int nDefault = eType == alrinorScalarReferenceBaseType.alrinorScalarRefAreas ? 2001 : eType == alrinorScalarReferenceBaseType.alrinorScalarRefAngles ? 502 : 101;
            int nCode = (int)Get(PropertyNameOf(eType), nDefault);
            return new ScalarReferenceFactoryClass().GetScalarReferenceByType(nCode);
        }

        public void SetUnitByType(alrinorScalarReferenceBaseType eType, IScalarReference Unit)
        {
            Set(PropertyNameOf(eType), Unit.Code);
        }

        private static string PropertyNameOf(alrinorScalarReferenceBaseType eType)
        {
            switch (eType)
            {
                case alrinorScalarReferenceBaseType.alrinorScalarRefLength: return GetPropertyName<UnitSettings>(x => x.UnitOfLength);
                case alrinorScalarReferenceBaseType.alrinorScalarRefAreas: return GetPropertyName<UnitSettings>(x => x.UnitOfArea);
                default: return "UnitOf" + eType;
            }
        }
    }

    /// <summary>
    /// The map settings group; the program keeps no map values in it yet.
    /// </summary>
    [Serializable]
    public class MapSettings : PropertySet
    {
        public MapSettings()
        {
        }

        protected MapSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public static string Name => "ALRINOR.Renvirio.Framework.MapSettings";
    }
}
