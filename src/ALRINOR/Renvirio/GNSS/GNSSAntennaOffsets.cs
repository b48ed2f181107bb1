/*
 * Stores an east, north and height offset for a GNSS antenna, which can be set and read one at a
 * time through the properties or all three at once.
 */
namespace ALRINOR.Renvirio.GNSS
{
  internal class GNSSAntennaOffsets : IGNSSAntennaOffsets
  {
    double m_dOffsetE;
    double m_dOffsetN;
    double m_dOffsetH;
    //--------------------------------------------------------------------
    public GNSSAntennaOffsets()
    {
    }
    //--------------------------------------------------------------------
    public GNSSAntennaOffsets(double dE, double dN, double dH)
    {
      SetOffsets(dE, dN, dH);
    }
    //--------------------------------------------------------------------
    public double OffsetE
    {
      get { return m_dOffsetE; }
      set { m_dOffsetE = value;  }
    }
    //--------------------------------------------------------------------
    public double OffsetN
    {
      get { return m_dOffsetN; }
      set { m_dOffsetN = value; }
    }
    //--------------------------------------------------------------------
    public double OffsetH
    {
      get { return m_dOffsetH; }
      set { m_dOffsetH = value; }
    }
    //--------------------------------------------------------------------
    public void SetOffsets(double dOfsE, double dOfsN, double dOfsH)
    {
      m_dOffsetE = dOfsE;
      m_dOffsetN = dOfsN;
      m_dOffsetH = dOfsH;
    }
    //--------------------------------------------------------------------
    public void GetOffsets(out double dOfsE, out double dOfsN, out double dOfsH)
    {
      dOfsE = m_dOffsetE;
      dOfsN = m_dOffsetN;
      dOfsH = m_dOffsetH;
    }
    //--------------------------------------------------------------------
  }
}
