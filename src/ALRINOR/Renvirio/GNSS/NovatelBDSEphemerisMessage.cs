/*
 * Decodes a BeiDou ephemeris message body into public fields. After base.Read(), Read takes each
 * value from m_BinaryReader in the order of the layout table below, so the order of the field
 * reads is the wire format. The 196-byte body is followed by a four-byte CRC word that
 * CheckCRCValue checks, and a mismatch throws. Every field is assigned before that check, so an
 * instance whose Read threw still holds unverified values and must be dropped.
 */
using System;

namespace ALRINOR.Renvirio.GNSS
{
    internal class NovatelBDSEphemerisMessage : NovatelMessage
    {
        public uint ulSatID;
        public uint ulGPSWeek;
        public double dURA;
        public uint ulHealth1;
        public double dTGD1;
        public double dTGD2;
        public uint ulAODC;
        public uint ulTOC;
        public double dA0;
        public double dA1;
        public double dA2;
        public uint ulAODE;
        public uint ulTOE;
        public double dRootA;
        public double dEcc;
        public double dPerigee;
        public double dDeltaN;
        public double dM0;
        public double dOmega0;
        public double dOmega;
        public double dI0;
        public double dIDOT;
        public double dCuc;
        public double dCus;
        public double dCrc;
        public double dCrs;
        public double dCic;
        public double dCis;

        /// <summary>
        /// The parameterless constructor is private, so code outside the class can only build an
        /// instance from a message byte array.
        /// </summary>
        private NovatelBDSEphemerisMessage() { }
        public NovatelBDSEphemerisMessage(byte[] Msg) : base(Msg) { }
        public override NovatelMessageType Type
        {
            get { return NovatelMessageType.BDSEphemeris; }
        }

        /*BDS星历详细结构
        UINT32 | L   | L卫星ID                              | 4
        UINT32 | L+4 | GPS周                                | 4
        URA    | L+8 | Sat_acc, 卫星精度                    | 8
        UINT32 | L+16| HEAIFnav-1, 卫星健康状态             | 4
        TGD1   | L+20| Broadcast group delay B1C-B3I        | 8
        TGD2   | L+28| Broadcast group delay B2a-B3I        | 8
        UINT32 | L+36| AODC                                 | 4
        UINT32 | L+40| TOC, 时钟修正数据的参考时间, 单位： s| 4
        A0     | L+44| Sat_clk_bias (44 bits)               | 8
        A1     | L+52| Sat_clk_drift (22 bits)              | 8
        A2     | L+60| Sat_clk_drift_rate (11 bits)         | 8
        UINT32 | L+68| AODE                                 | 4
        UINT32 | L+72| TOE, 开普勒轨道的参考时间, 单位： s  | 4
        SQRTA  | L+76| 长半轴平方根                         | 8
        ECC    | L+84| 偏心率                               | 8
        OMEGAZ | L+92| 近地点角度                           | 8
        DELN   | L+100|卫星运动的平均运动修正量             | 8
        M0     | L+108|参考时间的平近点角                   | 8
        OMEGA0 | L+116|参考时间的升交点赤经               | 8
        OMEGA  | L+124|升交角距                             | 8
        I0     | L+132|参考时间的轨道倾角                   | 8
        IDOT   | L+140|轨道倾角变化率                       | 8
        CUC    | L+148|升交角距余弦调和修正参数             | 8
        CUS    | L+156|升交角距正弦调和修正参数             | 8
        CRC    | L+164|卫星轨道半径余弦调和修正参数         | 8
        CRS    | L+172|卫星轨道半径余正弦调和修正参数       | 8
        CIC    | L+180|轨道倾角余弦调和修正参数             | 8
        CIS    | L+188|轨道倾角正弦调和修正参数             | 8
        */
        public override void Read()
        {
          // base.Read() must run before these reads. Each later read takes the next bytes in
          // sequence, so adding, removing or reordering one line shifts every field after it.
          base.Read();
          ulSatID = m_BinaryReader.ReadUInt32();
          ulGPSWeek = m_BinaryReader.ReadUInt32();
          // URA is an eight-byte double at L+8, so the health word that follows starts at L+16 and
          // not at L+12.
          dURA = m_BinaryReader.ReadDouble();
          ulHealth1 = m_BinaryReader.ReadUInt32();
          dTGD1 = m_BinaryReader.ReadDouble();
          dTGD2 = m_BinaryReader.ReadDouble();
          ulAODC = m_BinaryReader.ReadUInt32();
          ulTOC = m_BinaryReader.ReadUInt32();
          // A0, A1 and A2 are stored as the doubles found at L+44, L+52 and L+60. No scaling to
          // the bit widths named in the table is applied here.
          dA0 = m_BinaryReader.ReadDouble();
          dA1 = m_BinaryReader.ReadDouble();
          dA2 = m_BinaryReader.ReadDouble();
          ulAODE = m_BinaryReader.ReadUInt32();
          ulTOE = m_BinaryReader.ReadUInt32();
          // Fifteen doubles run from L+76: 76 + 15 × 8 = 196, which is where the CRC word is read.
          dRootA = m_BinaryReader.ReadDouble();
          dEcc = m_BinaryReader.ReadDouble();
          dPerigee = m_BinaryReader.ReadDouble();
          dDeltaN = m_BinaryReader.ReadDouble();
          dM0 = m_BinaryReader.ReadDouble();
          dOmega0 = m_BinaryReader.ReadDouble();
          dOmega = m_BinaryReader.ReadDouble();
          dI0 = m_BinaryReader.ReadDouble();
          dIDOT = m_BinaryReader.ReadDouble();
          dCuc = m_BinaryReader.ReadDouble();
          dCus = m_BinaryReader.ReadDouble();
          dCrc = m_BinaryReader.ReadDouble();
          dCrs = m_BinaryReader.ReadDouble();
          dCic = m_BinaryReader.ReadDouble();
          dCis = m_BinaryReader.ReadDouble();
          // This is the last read of the message. The CRC word is compared only after the whole
          // body has been consumed.
          if (!CheckCRCValue(m_BinaryReader.ReadUInt32()))
          {
            throw new Exception("Corrupt data! CRC check failed");
          }
        }
    }
}
