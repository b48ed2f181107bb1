/*
 * Decodes a QZSS ephemeris message body into public fields. After base.Read(), Read takes every
 * value in table order, from the PRN at L+0 through the fit-interval byte at L+224. It then
 * consumes three padding bytes and reads the CRC word at L+228. Because 32-bit words and doubles
 * alternate without realignment, doubles such as those at L+4 and L+164 do not sit on eight-byte
 * boundaries, and only the exact sequence of reads keeps each value in place. On a CRC mismatch
 * Read throws after all fields are assigned, so the instance must be dropped.
 */
using System;

namespace ALRINOR.Renvirio.GNSS
{
    /* QZSS Ephemeris */
    internal class NovatelQZSSEphemerisMessage : NovatelMessage
    {
        //GPS/QZSS  卫星的PRN号
        public uint ulPRN;
        //卫星星历数据的时标
        public double dTOW;
        //卫星健康状态，bit0～6表示卫星信号精度，0表示正常， bit0～bit5代表卫星内部状况，bit6代表卫星的载荷的情况
        public uint ulHealth;
        //发射星历数据的时间
        public uint ulIOD1;
        //星上施加的时间
        public uint ulIOD2;
        //GPS 周数
        public uint ulGPSWeek;
        //卫星时标的GPS周
        public uint ulZWeek;
        //卫星星历的参考时间, 单位： s
        public double dTOE;
        //卫星轨道长半径
        public double dA;
        //卫星平均角速度与模型的差值, 单位： radians/s
        public double dDeltaN;
        //t0时刻卫星的平近点角, 单位： radians
        public double dM0;
        //轨道偏心率
        public double dEcc;
        //近地点角距, 单位： radians
        public double dPerigee;
        //升交角距余弦调和修正系数
        public double dCuc;
        //升交角距正弦调和修正系数
        public double dCus;
        //卫星轨道半径余弦调和修正参数
        public double dCrc;
        //卫星轨道半径正弦调和修正参数
        public double dCrs;
        //轨道倾角余弦调和修正参数
        public double dCic;
        //轨道倾角正弦调和修正参数
        public double dCis;
        //t0时刻卫星轨道倾角i0, 单位： radians
        public double dI0;
        //卫星轨道倾角的变化率
        public double dI;
        //t0时刻升交点的大地经度
        public double dOmega0;
        //卫星轨道近地角距变化率
        public double dOmega;
        //星历数据的数据龄
        public uint ulIODC;
        //卫星钟差参数参考时间
        public double dTOC;
        //卫星信号视距离差改正值
        public double dTGD;
        //卫星钟差参数， 单位： s
        public double dAf0;
        //卫星钟差参数， 单位： s/s
        public double dAf1;
        //卫星钟差参数， 单位： s/s2
        public double dAf2;
        //反欺骗状态
        public uint ulAS;
        //卫星平均角速度
        public double dN;
        //卫星星历URA值, 单位： m
        public double dURA;
        //卫星星历数据的拟合时间, 单位： hours
        public byte byFitInterval;

        /// <summary>
        /// A private parameterless constructor means code outside the class must supply a message
        /// byte array.
        /// </summary>
        private NovatelQZSSEphemerisMessage() { }
        public NovatelQZSSEphemerisMessage(byte[] Msg) : base(Msg) { }
        public override NovatelMessageType Type
        {
            get { return NovatelMessageType.QZSSEphemeris; }
        }

        /*QZSS星历详细结构
        L+0  UINT32 | PRN
        L+4  DOUBLE | TOW (s)
        L+12 UINT32 | Health
        L+16 UINT32 | IODE1
        L+20 UINT32 | IODE2
        L+24 UINT32 | GPS 周数
        L+28 UINT32 | Z-count
        L+32 DOUBLE | TOE
        L+40 DOUBLE | A (m)
        L+48 DOUBLE | DELN
        L+56 DOUBLE | M0 (radians)
        L+64 DOUBLE | ECC
        L+72 DOUBLE | Argument of Periage (radians), 近地点角距
        L+80 DOUBLE | CUC (radians)
        L+88 DOUBLE | CUS (radians)
        L+96 DOUBLE | CRC (m)
        L+104DOUBLE | CRS (m)
        L+112DOUBLE | CIC (radians)
        L+120DOUBLE | CIS (radians)
        L+128DOUBLE | I0 (radians)
        L+136DOUBLE | I (radians/second)
        L+144DOUBLE | OMEGA0 (radians)
        L+152DOUBLE | OMEGA (radians/second)
        L+160uint32 | IODC
        L+164DOUBLE | TOC (s)
        L+172double | TGD (s)
        L+180DOUBLE | AF0 (s)
        L+188DOUBLE | AF1 (s/s)
        L+196DOUBLE | AF2 (s/ss)
        L+204UINT32 | AS
        L+208DOUBLE | N (radians/s)
        L+216DOUBLE | URA (m)
        L+224uchar  | Fit Interval时间(hour)
        */
        public override void Read()
        {
            base.Read();
            ulPRN = m_BinaryReader.ReadUInt32();

            // TOW is an eight-byte double at L+4, so Health starts at L+12. Reading TOW as a
            // 32-bit value would shift every later field by four bytes.
            dTOW = m_BinaryReader.ReadDouble();
            ulHealth = m_BinaryReader.ReadUInt32();
            ulIOD1 = m_BinaryReader.ReadUInt32();
            ulIOD2 = m_BinaryReader.ReadUInt32();

            ulGPSWeek = m_BinaryReader.ReadUInt32();
            // ulZWeek is filled from L+28, the slot the layout table names Z-count.
            ulZWeek = m_BinaryReader.ReadUInt32();

            dTOE = m_BinaryReader.ReadDouble();
            // dA is the semi-major axis in metres as sent. The BDS and Galileo messages carry its
            // square root in dRootA instead.
            dA = m_BinaryReader.ReadDouble();
            dDeltaN = m_BinaryReader.ReadDouble();
            dM0 = m_BinaryReader.ReadDouble();
            dEcc = m_BinaryReader.ReadDouble();
            dPerigee = m_BinaryReader.ReadDouble();

            dCuc = m_BinaryReader.ReadDouble();
            dCus = m_BinaryReader.ReadDouble();
            dCrc = m_BinaryReader.ReadDouble();
            dCrs = m_BinaryReader.ReadDouble();
            dCic = m_BinaryReader.ReadDouble();
            dCis = m_BinaryReader.ReadDouble();

            dI0 = m_BinaryReader.ReadDouble();
            dI = m_BinaryReader.ReadDouble();
            dOmega0 = m_BinaryReader.ReadDouble();
            dOmega = m_BinaryReader.ReadDouble();

            // IODC is a four-byte word at L+160 between two doubles, which puts TOC at L+164.
            ulIODC = m_BinaryReader.ReadUInt32();
            dTOC = m_BinaryReader.ReadDouble();
            dTGD = m_BinaryReader.ReadDouble();

            dAf0 = m_BinaryReader.ReadDouble();
            dAf1 = m_BinaryReader.ReadDouble();
            dAf2 = m_BinaryReader.ReadDouble();
            ulAS = m_BinaryReader.ReadUInt32();

            dN = m_BinaryReader.ReadDouble();
            dURA = m_BinaryReader.ReadDouble();
            // The fit interval is a single byte at L+224, which leaves the body at 225 bytes
            // before padding.
            byFitInterval = m_BinaryReader.ReadByte();

            //4字节对齐
            m_BinaryReader.ReadByte();
            m_BinaryReader.ReadByte();
            m_BinaryReader.ReadByte();

            // 225 bytes + 3 padding bytes = 228, the offset of the CRC word. With one pad read
            // fewer, the checksum would be built from one pad byte and three CRC bytes, and the
            // check would fail.
            if (!CheckCRCValue(m_BinaryReader.ReadUInt32()))
            {
                throw new Exception("Corrupt data! CRC check failed");
            }
        }
    }
}
