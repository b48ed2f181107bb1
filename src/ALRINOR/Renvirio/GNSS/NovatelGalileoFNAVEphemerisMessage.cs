/*
 * Decodes a Galileo F/NAV ephemeris message body into public fields. Read starts with base.Read()
 * and then walks the layout table in order. The body begins with a 12-byte header of satellite ID,
 * health, data validity, IODNav and SISA index, with four bytes read and discarded. Two 32-bit
 * reference times follow, then nineteen doubles, and finally the CRC word at L+172. TOE, TOC and
 * the clock terms are kept exactly as read, with no scaling. On a CRC mismatch Read throws after
 * every field has already been overwritten, so that instance must be discarded.
 */
using System;

namespace ALRINOR.Renvirio.GNSS
{
    internal class NovatelGalileoFNAVEphemerisMessage : NovatelMessage
    {
        //GALILEO F/NAV次航电文
        public uint ulSatID;
        public byte byE5aHealth;
        public byte byE5aDVS;
        public UInt16 unIODNav;
        public byte bySISAIndex;
        public uint ulTOE;
        public uint ulTOC;
        public double dM0;
        public double dDeltaN;
        public double dEcc;
        public double dRootA;
        public double dI0;
        public double dIDot;
        public double dOmega0;
        public double dOmega;
        public double dOmegaDot;
        public double dCuc;
        public double dCus;
        public double dCrc;
        public double dCrs;
        public double dCic;
        public double dCis;
        public double dAf0;
        public double dAf1;
        public double dAf2;
        public double dE1E5aBGD;

        /// <summary>
        /// Being private, this constructor leaves the byte-array constructor as the only way to
        /// build an instance from outside the class.
        /// </summary>
        private NovatelGalileoFNAVEphemerisMessage() { }
        public NovatelGalileoFNAVEphemerisMessage(byte[] Msg) : base(Msg) { }
        public override NovatelMessageType Type
        {
            get { return NovatelMessageType.GalileoFNAVEphemeris; }
        }

        /*F/NAV次航详细结构
        L+0  UINT32 | 卫星ID
        L+4  UCHAR  | E5a信号健康状态
        L+5  UCHAR  | 数据有效性
        L+6  UCHAR  | SV ID (1 to 36), 卫星编号
        L+7  UCHAR  | IOD a (5 bits), Issue of data
        L+8  UINT16 | IODNav (Galileo broadcast ephemeris reference number), 星历参考数字
        L+10 UCHAR  | SISAIndex E1E5a, 空间信号精度索引
        L+11 UCHAR  | Reserved
        L+12 UINT32 | TOE (22 bits Warning: This is scaled when logged by RANGEB!), 开普勒轨道的参考时间, 星历数据参考时刻, 单位： s
        L+16 UINT32 | TOC (22 bits Warning: This is scaled when logged by RANGEB!), 钟参考时刻, 时钟修正数据的参考时间, 单位： s
        L+20 DOUBLE | M0, 参考时间的平近点角 
        L+28 DOUBLE | DELN (Mean motion difference from computed value), 卫星运动的平均运动修正量
        L+36 DOUBLE | ECC (Eccentricity), 偏心率
        L+44 DOUBLE | 长半轴的平方根, 轨道的平均运动修正量
        L+52 DOUBLE | I0 (Broadcast orbit - Inclination angle at reference time)  参考时间的轨道倾角
        L+60 DOUBLE | IDOT (Inclination angle time rate of change, 轨道倾角变化率
        L+68 DOUBLE | OMEGA0 (Longitude of ascending node of orbital plane at weekly epoch), 升交点经度
        L+76 DOUBLE | OMEGA (Argument of perigee, 升交角距
        L+84 DOUBLE | OMEGADOT (Rate of right ascension), 升交角距变化率
        L+92 DOUBLE | CUC (Amplitude of the cosine harmonic correction term to the argument of latitude), 升交角距余弦调和修正参数
        L+100DOUBLE | CUS (Amplitude of the sine harmonic correction term to the argument of latitude), 升交角距正弦调和修正参数
        L+108DOUBLE | CRC (Amplitude of the cosine harmonic correction term to the orbit radius), 卫星轨道半径余弦调和修正参数
        L+116DOUBLE | CRS (Amplitude of the sine harmonic correction term to the orbit radius), 卫星轨道半径余弦调和修正参数
        L+124DOUBLE | CIC (Amplitude of the cosine harmonic correction term to the angle of inclination), 轨道倾角余弦调和修正参数
        L+132DOUBLE | CIS (Amplitude of the sine harmonic correction term to the angle of inclination), 轨道倾角正弦调和修正参数
        L+140DOUBLE | AF0 (s) (Warning: This unit is scaled when logged by RANGEB), 卫星时钟钟惯性参数
        L+148DOUBLE | AF1 (s/s) (Warning: This unit is scaled when logged by RANGEB), 卫星时钟钟漂移参数
        L+156DOUBLE | AF2 (s/s2) (Warning: This unit is scaled when logged by RANGEB), 卫星时钟钟漂移速度参数
        L+164DOUBLE | E1/E5a BGD (E1/E5a Broadcast group delay)
        L+172UINT32 | CRC (cyclic redundancy check)
        */
        public override void Read()
        {
            // base.Read() has to come first. Every read after it consumes the next bytes in
            // sequence, so the order of these lines must match the offsets in the table.
            base.Read();

            ulSatID = m_BinaryReader.ReadUInt32();
            byE5aHealth = m_BinaryReader.ReadByte();
            byE5aDVS = m_BinaryReader.ReadByte();
            // These two reads consume the SV ID at L+6 and the IOD a byte at L+7 without storing
            // them. They must stay so that IODNav lands at L+8.
            m_BinaryReader.ReadByte();
            m_BinaryReader.ReadByte();
            unIODNav = m_BinaryReader.ReadUInt16();
            bySISAIndex = m_BinaryReader.ReadByte();
            // Skips the reserved byte at L+11 so that TOE is read from L+12.
            m_BinaryReader.ReadByte();
            ulTOE = m_BinaryReader.ReadUInt32();
            ulTOC = m_BinaryReader.ReadUInt32();

            // Nineteen doubles follow from L+20: 20 + 19 × 8 = 172, the offset of the CRC word.
            dM0 = m_BinaryReader.ReadDouble();
            dDeltaN = m_BinaryReader.ReadDouble();
            dEcc = m_BinaryReader.ReadDouble();
            // dRootA holds the square root of the semi-major axis, whereas the QZSS message
            // carries the axis itself in dA.
            dRootA = m_BinaryReader.ReadDouble();
            dI0 = m_BinaryReader.ReadDouble();
            dIDot = m_BinaryReader.ReadDouble();
            dOmega0 = m_BinaryReader.ReadDouble();
            dOmega = m_BinaryReader.ReadDouble();
            dOmegaDot = m_BinaryReader.ReadDouble();
            dCuc = m_BinaryReader.ReadDouble();
            dCus = m_BinaryReader.ReadDouble();
            dCrc = m_BinaryReader.ReadDouble();
            dCrs = m_BinaryReader.ReadDouble();
            dCic = m_BinaryReader.ReadDouble();
            dCis = m_BinaryReader.ReadDouble();
            // AF0, AF1, AF2 and the E1/E5a group delay are stored exactly as read. Any conversion
            // for the RANGEB scaling noted in the table has to happen wherever these fields are
            // used.
            dAf0 = m_BinaryReader.ReadDouble();
            dAf1 = m_BinaryReader.ReadDouble();
            dAf2 = m_BinaryReader.ReadDouble();
            dE1E5aBGD = m_BinaryReader.ReadDouble();

            // The CRC is compared only after the whole body has been read. A failure throws a
            // plain Exception, leaving the decoded fields unverified.
            if (!CheckCRCValue(m_BinaryReader.ReadUInt32()))
            {
                throw new Exception("Corrupt data! CRC check failed");
            }

        }
    }
}
