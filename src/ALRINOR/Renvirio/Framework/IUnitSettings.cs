/*
 * Holds the area and length units, reads and writes units by scalar base type, and formats a
 * distance as text.
 */
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.Framework
{
    public interface IUnitSettings	
	{
        IScalarReference UnitOfArea { get; set; }
        IScalarReference UnitOfLength { get; set; }

        string ConvertDistanceToString(double dVal, bool bAutoFormat = false);

        IScalarReference GetUnitByType(alrinorScalarReferenceBaseType eType);
        void SetUnitByType(alrinorScalarReferenceBaseType eType, IScalarReference Unit);
	}
}
