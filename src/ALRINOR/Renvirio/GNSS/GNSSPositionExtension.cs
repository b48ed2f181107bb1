/*
 * Turns a GNSS position into a 3D point in WGS 1984 geographic coordinates. It fills the caller's
 * point when one is given and a new one otherwise, and copies the three standard deviations into
 * the point's position quality. The spatial reference is built on the first call and kept in a
 * static field for all later calls.
 */
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Geometry;

namespace ALRINOR.Renvirio.GNSS
{
  public static class GNSSPositionExtension
  {
    static ISpatialReference m_SpatialRefWGS84;


    public static IPoint ToPoint(this IGNSSPosition gnssPos, IPoint pt = null)
    {
      IPoint point = null;
      // A null position returns null, even when a point was passed in.
      if (gnssPos != null)
      {
        point = pt ?? new PointClass();

        if (m_SpatialRefWGS84 == null)
        {
          SpatialReferenceFactoryClass factory = new SpatialReferenceFactoryClass();
          IDatum datumWGS = (IDatum)((IClone)factory.GetDatumByType((int)ALRINOR.Renvirio.SpatialReferences.alrinorDatumType.alrinorDatumWGS1984)).Clone();
          m_SpatialRefWGS84 = factory.CreateGeographicCoordinateSystem("WGS 1984", datumWGS);
        }
        
        point.SpatialReference = m_SpatialRefWGS84;

        double dConversion = point.SpatialReference.XYUnit.ConversionFactor;

        point.SetCoordinates(SpatialReferences.alrinorPointType.vAlrinorPoint3D, gnssPos.Longitude / dConversion, gnssPos.Latitude / dConversion, gnssPos.Height);
        ((point?.TryCast<IPositionQuality>() == true ? (IPositionQuality)point : null)).SetStandardDeviations(gnssPos.StdDevLongitude, gnssPos.StdDevLatitude, gnssPos.StdDevHeight);
      }
      return point;

    }

  }



}
