/*
 * Serializes a surveyed point as one storage record. A fixed part (start time, occupation time,
 * content flag) is followed by optional sections, each present only when its bit in
 * unPointContentFlag is set. Save and Load walk the same sections in the same order. Inside the
 * DOP and GNSS sections, a second flag byte decides which sub-fields follow. Fields of absent
 * sections keep their previous or default values on Load.
 */
using System;
using System.Text;
using System.IO;
namespace ALRINOR.Renvirio.GNSS
{
    public class AlrinorMdbPointRecord : AlrinorMdbRecord
    {
        /// <summary>
        /// Bitmask of the *_AV constants; for example, 0x0013 writes point data, point ID and
        /// coordinates, in that order. The default writes only point data.
        /// </summary>
        public ushort unPointContentFlag = 0x0001;
        public GNSSTime ObsStartTime;
        public uint ulOccupationTime;
        public String strPntId = "";
        public uint ulPntNum;
        public float fAntennaHeight;
        public ushort unConfidenceIndicator;
        public byte byCoordSubClass;
        public double dLat;
        public double dLon;
        public double dHeight;
        public byte byDOPValidityFlag;
        public byte byQxxValidityFlag;
        public ushort unHDOP;
        public ushort unVDOP;
        public ushort unTDOP;
        public byte byNumAvailableSats;
        public byte byNumUsedSats;
        public byte byNumUsedGPSSats;
        public byte byNumUsedGlonassSats;
        public byte byNumAvailableGPSSats;
        public byte byNumAvailableGlonassSats;

        /// <summary>
        /// Defaults to STATIC_POINT.
        /// </summary>
        public byte byPointFlag = 0x02;
        /// <summary>
        /// Must hold at least 6 bytes; Save and Load copy exactly the first 6 into or out of this
        /// array.
        /// </summary>
        public byte[] byCurrentIntervalID = new byte[6];

        public uint unPointStateFlag = PNT_STAT_3D_POSITION;

        public byte byCoordClass = 0x28;

        public float fM0 = 1.0f;
        /// <summary>
        /// All six values are written whenever M0_Q_AV is set, whatever byQxxValidityFlag says.
        /// Load fills this array in place, so it must keep six elements.
        /// </summary>
        public float[] arrQ = new float[6];

        /// <summary>
        /// Default 0x03 selects both the GPS and the Glonass block.
        /// </summary>
        public byte byGNSSContentFlag = 0x03;

        public const int PNT_STAT_TIME_TAGGED = 0x0001;
        public const int PNT_STAT_3D_POSITION = 0x0C00;

        public const byte STATIC_POINT = 0x2;
        public const byte INSTANTANEOUS_POINT = 0x4;

        public const int POINT_DATA_AV = 0x0001;
        public const int POINT_ID_AV = 0x0002;
        public const int ANTENNA_INFO_AV = 0x0004;
        public const int COORD_AV = 0x0010;    
        public const int M0_Q_AV = 0x0020;
        public const int DOPS_AV = 0x0080;
        public const int SAT_INFO_AV = 0x0100;
        public const int GNSS_INFO_AV = 0x1000;

        public const int M0_QXX = 0x1;
        public const int M0_QYY = 0x2;
        public const int M0_QZZ = 0x4;
        
        /// <summary>
        /// Bits of byDOPValidityFlag, each gating one 16-bit DOP value.
        /// </summary>
        public const int DOPS_HDOP = 0x1;
        public const int DOPS_VDOP = 0x2;
        public const int DOPS_TDOP = 0x4;
        
        public const int PNT_GNSS_GPS = 0x1;
        public const int PNT_GNSS_GLONASS = 0x2;


        public override MdbRecordType Type
        {
            get
            {
                return MdbRecordType.Point;
            }
        }

        public override void Save(Stream stm)
        {
            base.Save(stm);

            Write(ObsStartTime.unGPSweek);
            Write(ObsStartTime.ulGPSMilliSeconds);
            Write(ulOccupationTime);
            Write(unPointContentFlag);

            if ((unPointContentFlag & POINT_DATA_AV) == POINT_DATA_AV)
            {
                Write(byCurrentIntervalID, 0, 6);
                // Fixed byte 0x1; Load reads and discards it.
                Write((byte)0x1);
                Write(byPointFlag);
                Write(unPointStateFlag);
            }
            if ((unPointContentFlag & POINT_ID_AV) == POINT_ID_AV)
            {
                // Uses the same length 17 and UTF-16 encoding as Load, so both sides agree on the
                // field size.
                Write(strPntId, 17, Encoding.Unicode);
                Write(ulPntNum);
            }

            if ((unPointContentFlag & ANTENNA_INFO_AV) == ANTENNA_INFO_AV)
            {
                Write(fAntennaHeight);
                // Fixed zero byte after the height; Load reads it only to stay aligned.
                Write((byte)0x00);
            }

            if ((unPointContentFlag & COORD_AV) == COORD_AV)
            {
                Write(unConfidenceIndicator);
                Write(byCoordClass);
                Write(byCoordSubClass);
                Write(dLat);
                Write(dLon);
                Write(dHeight);
            }
            if ((unPointContentFlag & M0_Q_AV) == M0_Q_AV)
            {
                Write(byQxxValidityFlag);
                Write(fM0);
                foreach (float flt in arrQ)
                    Write(flt);
            }
            if ((unPointContentFlag & DOPS_AV) == DOPS_AV)
            {
                // For example, a flag of 0x5 writes the flag, then HDOP and TDOP, skipping VDOP.
                Write(byDOPValidityFlag);
                if ((byDOPValidityFlag & DOPS_HDOP) == DOPS_HDOP)
                    Write(unHDOP);
                if ((byDOPValidityFlag & DOPS_VDOP) == DOPS_VDOP)
                    Write(unVDOP);
                if ((byDOPValidityFlag & DOPS_TDOP) == DOPS_TDOP)
                    Write(unTDOP);
            }

            if ((unPointContentFlag & SAT_INFO_AV) == SAT_INFO_AV)
            {
                Write(byNumAvailableSats);
                Write(byNumUsedSats);
            }

            if ((unPointContentFlag & GNSS_INFO_AV) == GNSS_INFO_AV)
            {
                Write(byGNSSContentFlag);

                if ((byGNSSContentFlag & PNT_GNSS_GPS) == PNT_GNSS_GPS)
                {
                    // Each system block begins with a fixed 0x01 byte before its available and
                    // used counts.
                    Write((byte)0x01);
                    Write(byNumAvailableGPSSats);
                    Write(byNumUsedGPSSats);
                }

                if ((byGNSSContentFlag & PNT_GNSS_GLONASS) == PNT_GNSS_GLONASS)
                {
                    Write((byte)0x01);
                    Write(byNumAvailableGlonassSats);
                    Write(byNumUsedGlonassSats);
                }
            }

            // No per-section lengths are tracked; FinalizeRecord measures the bytes actually
            // written.
            FinalizeRecord();
        }

        public override void Load(Stream stm)
        {
            base.Load(stm);

            ObsStartTime.unGPSweek = ReadUInt16();
            ObsStartTime.ulGPSMilliSeconds = ReadUInt32();
            ulOccupationTime = ReadUInt32();
            unPointContentFlag = ReadUInt16();

            if ((unPointContentFlag & POINT_DATA_AV) == POINT_DATA_AV)
            {
                // Reads into the existing array, so byCurrentIntervalID must be non-null with at
                // least 6 bytes.
                Read(byCurrentIntervalID, 0, 6);
                ReadByte();
                byPointFlag = ReadByte();
                unPointStateFlag = ReadUInt32();
            }
            if ((unPointContentFlag & POINT_ID_AV) == POINT_ID_AV)
            {
                Read(out strPntId, 17, Encoding.Unicode);
                ulPntNum = ReadUInt32();
            }

            if ((unPointContentFlag & ANTENNA_INFO_AV) == ANTENNA_INFO_AV)
            {
                fAntennaHeight = ReadFloat();
                // Read only to consume the zero byte Save writes after the height.
                byte byAntennaTies = ReadByte();
            }
            if ((unPointContentFlag & COORD_AV) == COORD_AV)
            {
                unConfidenceIndicator = ReadUInt16();
                byCoordClass = ReadByte();
                byCoordSubClass = ReadByte();
                dLat = ReadDouble();
                dLon = ReadDouble();
                dHeight = ReadDouble();
            }

            if ((unPointContentFlag & M0_Q_AV) == M0_Q_AV)
            {
                byQxxValidityFlag = ReadByte();
                fM0 = ReadFloat();
                for (int i = 0; i < arrQ.Length; i++)
                    arrQ[i] = ReadFloat();
            }

            if ((unPointContentFlag & DOPS_AV) == DOPS_AV)
            {
                byDOPValidityFlag = ReadByte();
                if ((byDOPValidityFlag & DOPS_HDOP) == DOPS_HDOP)
                    unHDOP = ReadUInt16();
                if ((byDOPValidityFlag & DOPS_VDOP) == DOPS_VDOP)
                    unVDOP = ReadUInt16();
                if ((byDOPValidityFlag & DOPS_TDOP) == DOPS_TDOP)
                    unTDOP = ReadUInt16();
            }

            if ((unPointContentFlag & SAT_INFO_AV) == SAT_INFO_AV)
            {
                byNumAvailableSats = ReadByte();
                byNumUsedSats = ReadByte();
            }

            if ((unPointContentFlag & GNSS_INFO_AV) == GNSS_INFO_AV)
            {
                byGNSSContentFlag = ReadByte();
                if ((byGNSSContentFlag & PNT_GNSS_GPS) == PNT_GNSS_GPS)
                {
                    // Consumes the fixed 0x01 byte that starts the GPS block.
                    byte byNumGPSTies = ReadByte();
                    byNumAvailableGPSSats = ReadByte();
                    byNumUsedGPSSats = ReadByte();
                }
                if ((byGNSSContentFlag & PNT_GNSS_GLONASS) == PNT_GNSS_GLONASS)
                {
                    // Consumes the fixed 0x01 byte that starts the Glonass block.
                    byte byNumGlonassRecords = ReadByte();
                    byNumAvailableGlonassSats = ReadByte();
                    byNumUsedGlonassSats = ReadByte();
                }
            }

            // The checksum is read right after the last present section, so Save and Load must
            // agree on which sections exist.
            if (!VerifyChecksum())
                throw new Exception("checksum mismatch");
        }
    }
}
