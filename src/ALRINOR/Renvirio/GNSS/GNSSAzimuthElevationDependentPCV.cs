/*
 * Holds a phase center variation model whose L1 and L2 correction lists go with azimuth and
 * elevation intervals. From each list it derives a shorter list on demand and caches it. The
 * constructor that takes a database record shares the record's intervals and list references
 * rather than copying them. Replacing a list through SetCorrections drops its cached short list,
 * so the next request rebuilds it.
 */
using System;
using System.Collections.Generic;

namespace ALRINOR.Renvirio.GNSS
{
  class GNSSAzimuthElevationDependentPCV : IGNSSPhaseCenterVariations, IGNSSAzimuthElevationDependentPCV
  {
    private Int16 m_nAzimuthInterval;
    private Int16 m_nElevationInterval;
    private List<double> m_lstL1Corrections;
    private List<double> m_lstL2Corrections;
    /// <summary>
    /// Cached first 19 entries of the matching correction list; null until first requested, and
    /// again after SetCorrections.
    /// </summary>
    private List<double> m_lstNGSStandardCorrectionsL1;
    private List<double> m_lstNGSStandardCorrectionsL2;

    //--------------------------------------------------------------------
    public GNSSAzimuthElevationDependentPCV()
    {
    }
    //--------------------------------------------------------------------
    public GNSSAzimuthElevationDependentPCV(AlrinorMdbAntennaTypeRecord mdbRecord)
    {
      m_nAzimuthInterval = mdbRecord.nAzimuthInterval;
      m_nElevationInterval = mdbRecord.nElevationInterval;
      // These are the record's own list objects, so a change made through either one is seen by
      // both.
      m_lstL1Corrections = mdbRecord.lstL1Corrections;
      m_lstL2Corrections = mdbRecord.lstL2Corrections;
    }
    //--------------------------------------------------------------------
    public GNSSPhaseCenterVariationType Type
    {
      get { return GNSSPhaseCenterVariationType.AzimuthElevationDependent; }
    }
    //--------------------------------------------------------------------
    public Int16 AzimuthInterval
    {
      get { return m_nAzimuthInterval; }
      set { m_nAzimuthInterval = value; }
    }
    //--------------------------------------------------------------------
    public Int16 ElevationInterval
    {
      get { return m_nElevationInterval; }
      set { m_nElevationInterval = value; }
    }
    //--------------------------------------------------------------------
    public void SetCorrections(GNSSAntennaType Type, List<double> lstCorrections)
    {
      // Only L1 and L2 are accepted; any other value throws.
      if (Type == GNSSAntennaType.L1)
      {
        m_lstL1Corrections = lstCorrections;
        m_lstNGSStandardCorrectionsL1 = null;
      }
      else if (Type == GNSSAntennaType.L2)
      {
        m_lstL2Corrections = lstCorrections;
        m_lstNGSStandardCorrectionsL2 = null;
      }
      else
        throw new Exception("GNSSAntennaType not supported");
    }
    //--------------------------------------------------------------------
    public void GetCorrections(GNSSAntennaType Type, out List<double> lstCorrections)
    {
      if (Type == GNSSAntennaType.L1)
        lstCorrections = m_lstL1Corrections;
      else if (Type == GNSSAntennaType.L2)
        lstCorrections = m_lstL2Corrections;
      else
        throw new Exception("GNSSAntennaType not supported");
    }
    //--------------------------------------------------------------------
    public void GetNGSStandardCorrections(GNSSAntennaType Type, out List<double> lstCorrections)
    {
      if (Type == GNSSAntennaType.L1)
      {
        // The short list is built only when the cache is empty, the elevation interval is 5 and at
        // least 19 corrections exist; otherwise the cached list, or null, is returned. The
        // correction list must be set while the cache is empty, because its Count is read. The
        // copy is taken once, so later edits to the source list are not reflected.
        if ((m_lstNGSStandardCorrectionsL1 == null) && (m_lstL1Corrections.Count >= 19) && (ElevationInterval == 5))
        {
          m_lstNGSStandardCorrectionsL1 = new List<double>();
          for (int n = 0; n < 19; n++)
            m_lstNGSStandardCorrectionsL1.Add(m_lstL1Corrections[n]);
        }
        lstCorrections = m_lstNGSStandardCorrectionsL1;
      }
      else if (Type == GNSSAntennaType.L2)
      {
        if ((m_lstNGSStandardCorrectionsL2 == null) && (m_lstL2Corrections.Count >= 19) && (ElevationInterval == 5))
        {
          m_lstNGSStandardCorrectionsL2 = new List<double>();
          for (int n = 0; n < 19; n++)
            m_lstNGSStandardCorrectionsL2.Add(m_lstL2Corrections[n]);
        }
        lstCorrections = m_lstNGSStandardCorrectionsL2;
      }
      else
        throw new Exception("GNSSAntennaType not supported");
    }
    //--------------------------------------------------------------------
  }
}
