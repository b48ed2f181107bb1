/*
 * Turns receiver messages into typed objects, one class per kind, all built on a base that wraps
 * the message bytes in a read-only MemoryStream. A caller constructs the matching class with the
 * byte array and calls Read. The base skips the first two bytes and reads class, ID and a
 * little-endian 16-bit payload length. The subclass then reads its payload fields in wire order,
 * scales integers into physical units and reads the trailing checksum. That checksum is compared
 * with one computed over every byte but the first two and last two. The navigation configuration
 * class packs its fields back into a payload.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;

using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio.Utilities;
using ALRINOR.Renvirio.SpatialReferences;


namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// Filled by ReadHeader from the four bytes that follow the first two of every message;
    /// unMsgSize is the payload length, which the version and configuration-value readers use to
    /// size their variable parts.
    /// </summary>
    internal class UBloxMessageHeader
    {
        public byte byMsgID;        // lower four bits of MsgID in protocol spec
        public byte byMsgClass;     // lower four bits of MsgClass in protocol spec
        public ushort unMsgSize;    // size of message
    }

    // All received messages inherit from this class
    internal abstract class UBloxMessage : MemoryStream
    {
        /// <summary>
        /// Every Read overwrites all three fields, because ReadHeader refills them each time.
        /// </summary>
        public UBloxMessageHeader MsgHdr = new UBloxMessageHeader();
        public static byte[] m_arrBuffer = new byte[64];
        public byte[] m_arrBinaryMsg;                       // Used for verifying CRC

        /// <summary>
        /// Created only by ReadHeader, so a subclass that reads before calling base.Read() finds it
        /// null; all payload reads share the stream position it advances.
        /// </summary>
        protected BinaryReader m_BinaryReader;

        /// <summary>
        /// Each subclass returns one fixed constant naming its message kind.
        /// </summary>
        public abstract UBloxMessageType Type { get;}		

        /// <summary>
        /// Leaves the stream empty and m_arrBinaryMsg null; Read on such an instance would fail
        /// with EndOfStreamException, so the subclasses expose only the array constructor.
        /// </summary>
        protected UBloxMessage()
        { 
        }

        // For binarry reading
        protected UBloxMessage(byte[] arrMsg)
            : base(arrMsg, 0, arrMsg.Length, false, true)
        {
            // The base call wraps the whole array, read-only and publicly visible, which is what
            // lets GetBuffer hand back this same array for the checksum. The array must hold
            // exactly one message, since its full length fixes where the checksum span ends.
            m_arrBinaryMsg = arrMsg;
        }

        // Binary payload of the message, if any
        public virtual byte[] Data
        {
            // Messages that are only received have nothing to send, so null is returned;
            // UBloxCfgNavMessage is the one override that packs a payload.
            get 
            {
                return null;
            }
        }

        /// <summary>
        /// Subclasses call this first, so the reader exists and sits on the first payload byte,
        /// offset 6, before they read their own fields.
        /// </summary>
        public virtual void Read()
        {
            ReadHeader();
        }

        protected void ReadHeader()
        {
            // Offset 2 skips the two leading bytes; the checksum span in ComputeCRCValue starts at
            // this same offset.
            this.Seek(2, SeekOrigin.Begin);
            // A new reader on each call means Read can be repeated and always restarts from the
            // header; BinaryReader decodes multi-byte values little-endian.
            m_BinaryReader = new BinaryReader(this);            
            MsgHdr.byMsgClass = m_BinaryReader.ReadByte();
            MsgHdr.byMsgID = m_BinaryReader.ReadByte();
            // For example the bytes 0x24 0x00 give a payload length of 36.
            MsgHdr.unMsgSize = m_BinaryReader.ReadUInt16();

        }

        protected ushort ComputeCRCValue()
        {
            // GetBuffer works only because the stream was built publicly visible; it returns the
            // whole wrapped array, including the two checksum bytes at its end.
            byte[] arrMsgBuffer = GetBuffer();

            // Excludes the first two and the last two bytes. For a 44-byte message with a 36-byte
            // payload, the span runs from offset 2 through 41: 40 bytes of class, ID, length and
            // payload.
            return CRC16.ComputeCRCValue(arrMsgBuffer, 2, arrMsgBuffer.Length - 4);
        }

        protected bool CheckCRCValue(ushort crc)
        {
            // The stored checksum was read as a little-endian ushort, so a match needs
            // CRC16.ComputeCRCValue to yield the value in that same byte order.
            return (crc == ComputeCRCValue());
        }

		#region Private Variables
		
		private static log4net.ILog log = log4net.LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );
		
		#endregion Private Variables
    }

    // dop values
    internal class UBloxDOPMessage : UBloxMessage
    {
        public float fGDOP;     // geometric dilution of precision in meters
        public float fPDOP;     // position dilution of precision in meters
        public float fHDOP;     // horizontal dilution of precision in meters
        public float fVDOP;     // vertical dilution of precision in meters
        public float fTDOP;     // time dilution of precision in meters
        public float fNDOP;     // northing dilution of precision in meters
        public float fEDOP;     // easting dilution of precision in meters

        /// <summary>
        /// Hidden so that every instance wraps a received message array; each subclass below does
        /// the same.
        /// </summary>
        private UBloxDOPMessage()
        { 
        }

        public UBloxDOPMessage(byte[] arrMsg)
             : base(arrMsg)
        { 
        }

        public override UBloxMessageType Type
        {
            get { return UBloxMessageType.DopValues; }
        }       

        /// <summary>
        /// Reads an 18-byte payload. The first four bytes are skipped, then seven unsigned 16-bit
        /// values are each scaled by 0.01, so a raw 135 becomes 1.35. The wire order is G, P, T, V,
        /// H, N, E, which differs from the field declarations.
        /// </summary>
        public override void Read()
        {            
            base.Read();

            // unused
            m_BinaryReader.ReadUInt32();

            fGDOP = (float)(m_BinaryReader.ReadUInt16() * 0.01);
            fPDOP = (float)(m_BinaryReader.ReadUInt16() * 0.01);
            fTDOP = (float)(m_BinaryReader.ReadUInt16() * 0.01);
            fVDOP = (float)(m_BinaryReader.ReadUInt16() * 0.01);
            fHDOP = (float)(m_BinaryReader.ReadUInt16() * 0.01);
            fNDOP = (float)(m_BinaryReader.ReadUInt16() * 0.01);
            fEDOP = (float)(m_BinaryReader.ReadUInt16() * 0.01);

            // The checksum directly follows the last payload field, so adding or dropping a read
            // shifts it and makes the comparison fail.
            ushort crc = m_BinaryReader.ReadUInt16();

            // A mismatch throws a plain Exception after the fields above have already been
            // assigned, so a caught failure leaves the object holding unverified values.
            if (!CheckCRCValue(crc))
                throw new Exception("Corrupt data! CRC check failed");

        }       
    }

    // GPS Time
    internal class UBloxGPSTimeMessage : UBloxMessage
    {
        public uint unTOW;            // time of week (seconds)
        public int nfTOW;              // fractional time of week in seconds        
        public short nGPSWeek;          // gps week number
        public byte byLeapSeconds;      // Leap seconds (GPS-UTC) (s)
        public byte byFlag;             // validity flags
        public uint unAccuracy;         // estimated accuracy (ns)

        private UBloxGPSTimeMessage()
        { 
        }

        public UBloxGPSTimeMessage(byte[] arrMsg)
            : base(arrMsg)
        { 
        }

        public override UBloxMessageType Type
        {
            get { return UBloxMessageType.GPSTime; }
        }
        /// <summary>
        /// Reads a 16-byte payload: a 4-byte time of week, a signed 4-byte fraction, a signed
        /// 2-byte week, leap seconds, flags and a 4-byte accuracy.
        /// </summary>
        public override void Read()
        {
            base.Read();
            
            unTOW = m_BinaryReader.ReadUInt32();
            nfTOW = m_BinaryReader.ReadInt32();
            nGPSWeek = m_BinaryReader.ReadInt16();
            byLeapSeconds = m_BinaryReader.ReadByte();
            byFlag = m_BinaryReader.ReadByte();

            unAccuracy = m_BinaryReader.ReadUInt32();

            ushort crc = m_BinaryReader.ReadUInt16();

            if (!CheckCRCValue(crc))
                throw new Exception("Corrupt data! CRC check failed");

            // Set the GPS time only if both leap seconds are known and week number is valid
            if ((byFlag & 0x1) == 0x1 && (byFlag & 0x02) == 0x02)
            {
                // Runs only when bit 0 and bit 1 are both set, so flags 0x07 pass and 0x05 do not.
                // The week is cast to ushort for the call. This call comes after the checksum
                // comparison above, so the time is set only from verified data.
                GNSSTime.Init((ushort)nGPSWeek, unTOW);
            }
        }
    }

    // GPS Version
    internal class UBloxVersionMessage : UBloxMessage
    {
        public string szSwVersion;
        public string szHwVersion;
        public List<string> lstExtensions;

        private UBloxVersionMessage()
        { 
        }

        public UBloxVersionMessage(byte[] arrMsg)
            : base(arrMsg)
        { 
        }

        public override UBloxMessageType Type
        {
            get { return UBloxMessageType.Version; }
        }

        /// <summary>
        /// Reads a 30-byte software string, a 10-byte hardware string and zero or more 30-byte
        /// extension strings, each NUL-padded and trimmed. BinaryReader decodes characters as UTF-8
        /// by default, so 30 characters span 30 bytes only while the text is single-byte.
        /// </summary>
        public override void Read()
        {
            base.Read();

            szSwVersion = new string(m_BinaryReader.ReadChars(30)).TrimEnd('\0');
            szHwVersion = new string(m_BinaryReader.ReadChars(10)).TrimEnd('\0');

            // Add all extensions
            lstExtensions = new List<string>();
            // Integer division drops any remainder: a 160-byte payload gives (160 - 40) / 30 = 4
            // extensions and a 40-byte payload gives none. A length under 40 gives zero or a
            // negative count, so the loop does not run.
            int nExtensions = (MsgHdr.unMsgSize - 40) / 30;
            for (int i = 0; i < nExtensions; i++)
                lstExtensions.Add(new string(m_BinaryReader.ReadChars(30)).TrimEnd('\0'));         

            ushort crc = m_BinaryReader.ReadUInt16();

            if (!CheckCRCValue(crc))
                throw new Exception("Corrupt data! CRC check failed");
        }
    }

    // GPS Access Configuration Parameter
    internal class UBloxCfgValMessage : UBloxMessage
    {
        public byte byVersion;          
        public byte byLayer;            
        public ushort unPosition;       
        public byte[] arrCfgData;            

        private UBloxCfgValMessage()
        { 
        }

        public UBloxCfgValMessage(byte[] arrMsg)
            : base(arrMsg)
        { 
        }

        public override UBloxMessageType Type
        {
            get { return UBloxMessageType.CfgVal; }
        }

        /// <summary>
        /// Payload is a version byte, a layer byte and a 16-bit position, followed by the remaining
        /// payload bytes kept raw.
        /// </summary>
        public override void Read()
        {
            base.Read();

            byVersion = m_BinaryReader.ReadByte();
            byLayer = m_BinaryReader.ReadByte();
            unPosition = m_BinaryReader.ReadUInt16();

            // Data len until CRC
            int nDataLen = MsgHdr.unMsgSize - 4;

            // A payload length of 12 leaves 8 data bytes after the four read above. A length under
            // 4 makes nDataLen negative, and this allocation throws OverflowException.
            arrCfgData = new byte[nDataLen];
            // ReadBytes returns fewer bytes than asked if the stream ends first; the checksum read
            // below then throws EndOfStreamException.
            arrCfgData = m_BinaryReader.ReadBytes(nDataLen);

            ushort crc = m_BinaryReader.ReadUInt16();

            if (!CheckCRCValue(crc))
                throw new Exception("Corrupt data! CRC check failed");
        }
    }

    // GPS Navigation configuration
    internal class UBloxCfgNavMessage : UBloxMessage
    {
        public short nMask;                         // Parameters bitmask.
        public byte byDynModel;                     // Dynamic Platform model
        public byte byFixMode;                      // Position Fix Mode D

        public int nFixedAltitude;                  // Fixed altitude (mean sea level) for 2D fix mode. (m)
        public uint nFixedAltitudeVar;              // Fixed altitude variance for 2D mode. (m^2)
        public byte byMinElevation;                 // Minimum Elevation for a GNSS satellite to be used in NAV. (deg)
        public sbyte sbydrLimit;                    // Maximum time to perform dead reckoning. (s)
        public ushort unPDOP;                       // Position DOP mask to use. D
        public ushort unTDOP;                       // Time DOP mask to use. D
        public ushort unPosAccuracy;                // Position Accuracy Mask. D
        public ushort unTimeAccuracy;               // Time Accuracy Mask. D
        public sbyte sbyStaticThreshold;            // Measurement threshold during static navigation. (cm/s)
        public sbyte sbyDGNSSTimeout;               // DGPS timeout.(s)
        public sbyte sbyCNONumSatsThreshold;        // Number of satellites required to have C/N0 above CnoThreshold for a fix to be attempted
        public sbyte sbyCNOThreshold;               // C/N0 threshold for deciding whether to attempt a fix
        public ushort unReserved;                   // Reserved

        public ushort unStaticHoldMaxDistance;
        public sbyte sbyUTCStandatd;                // UTC standard to be used
        // Reserved 5 bytes

        private UBloxCfgNavMessage()
        { 
        }

        public UBloxCfgNavMessage(byte[] arrMsg)
            : base(arrMsg)
        { 
        }

        public override UBloxMessageType Type
        {
            get { return UBloxMessageType.CfgNav; }
        }

        public override byte[] Data
        {
            // Packs the fields into a new 36-byte array, header and checksum excluded, in the
            // order Read parses them. The fixed-size MemoryStream cannot grow, so writing past 36
            // bytes throws NotSupportedException. BitConverter uses host byte order, which matches
            // the reader's little-endian layout only where BitConverter.IsLittleEndian is true.
            get
            {
                // Payload - (includes 5 reserved bytes) 
                byte[] aryPayloadData = new Byte[36];

                MemoryStream memStrm = new MemoryStream(aryPayloadData);
                // Offsets are: mask 0-1, model 2, fix mode 3, altitude 4-7, variance 8-11,
                // elevation 12, limit 13, the four masks 14-21, thresholds 22-25, reserved 26-27,
                // hold distance 28-29, UTC 30 and padding 31-35.
                memStrm.Write(BitConverter.GetBytes(nMask), 0, 2);
                memStrm.WriteByte(byDynModel);
                memStrm.WriteByte(byFixMode);

                memStrm.Write(BitConverter.GetBytes(nFixedAltitude), 0, 4);
                memStrm.Write(BitConverter.GetBytes(nFixedAltitudeVar), 0, 4);
                memStrm.WriteByte(byMinElevation);
                // Signed bytes are cast keeping their bit pattern, so -1 is written as 0xFF.
                memStrm.WriteByte((byte)sbydrLimit);
                
                memStrm.Write(BitConverter.GetBytes(unPDOP), 0, 2);
                memStrm.Write(BitConverter.GetBytes(unTDOP), 0, 2);
                memStrm.Write(BitConverter.GetBytes(unPosAccuracy), 0, 2);
                memStrm.Write(BitConverter.GetBytes(unTimeAccuracy), 0, 2);

                memStrm.WriteByte((byte)sbyStaticThreshold);
                memStrm.WriteByte((byte)sbyDGNSSTimeout);
                
                memStrm.WriteByte((byte)sbyCNONumSatsThreshold);
                memStrm.WriteByte((byte)sbyCNOThreshold);

                // The reserved word is always written as zero, whatever value Read stored in
                // unReserved.
                memStrm.Write(BitConverter.GetBytes((ushort)0), 0, 2);

                memStrm.Write(BitConverter.GetBytes(unStaticHoldMaxDistance), 0, 2);

                memStrm.WriteByte((byte)sbyUTCStandatd);
                memStrm.WriteByte(0);  // Reserved 5 bytes    
                memStrm.WriteByte(0);
                memStrm.WriteByte(0);
                memStrm.WriteByte(0);
                memStrm.WriteByte(0);


                // The array the stream wrote into is returned; it is fully filled, because exactly
                // 36 bytes were written.
                return aryPayloadData;
            }
        }

        public override void Read()
        {
            // Mirrors Data field for field; all 36 payload bytes must be consumed, the five
            // trailing padding bytes included, to land on the checksum.
            base.Read();

            nMask = m_BinaryReader.ReadInt16();                     
            byDynModel = m_BinaryReader.ReadByte();                      
            byFixMode = m_BinaryReader.ReadByte();                      
            nFixedAltitude = m_BinaryReader.ReadInt32();                
            nFixedAltitudeVar = m_BinaryReader.ReadUInt32();         
            byMinElevation = m_BinaryReader.ReadByte();                
            sbydrLimit = m_BinaryReader.ReadSByte();                  
            unPDOP = m_BinaryReader.ReadUInt16();                    
            unTDOP = m_BinaryReader.ReadUInt16();                   
            unPosAccuracy = m_BinaryReader.ReadUInt16();              
            unTimeAccuracy = m_BinaryReader.ReadUInt16();             
            sbyStaticThreshold = m_BinaryReader.ReadSByte();          
            sbyDGNSSTimeout = m_BinaryReader.ReadSByte();            
            sbyCNONumSatsThreshold = m_BinaryReader.ReadSByte();      
            sbyCNOThreshold = m_BinaryReader.ReadSByte();
            unReserved = m_BinaryReader.ReadUInt16();                 

            // Dont care
            unStaticHoldMaxDistance = m_BinaryReader.ReadUInt16();   
            sbyUTCStandatd = m_BinaryReader.ReadSByte();             
            // These five reads skip the padding, so the next read is the checksum.
            m_BinaryReader.ReadByte();
            m_BinaryReader.ReadByte();
            m_BinaryReader.ReadByte();
            m_BinaryReader.ReadByte();
            m_BinaryReader.ReadByte();  
                            
            ushort crc = m_BinaryReader.ReadUInt16();

            if (!CheckCRCValue(crc))
                throw new Exception("Corrupt data! CRC check failed");
        }
    }

    // GNSS Systm Configuration Data 
    internal class UBloxGNSSSystemCfgDataMessage : UBloxMessage
    {
        public byte byMsgVer;       //Message version
        public byte byNumTrkChHw;   //Number of tracking channels in hardware
        public byte byNumTrkChUse;  // Number of tracking channels to use
        
        /// <summary>
        /// A value type, so lstCfgBlocks holds copies; changing an element means reading it out,
        /// modifying it and storing it back.
        /// </summary>
        public struct CfgBlock
        {
            public byte byGnssId;   // Constellation:-
                                    // O - GPS
                                    // 1 - SBAS
                                    // 2 - Galilio
                                    // 3 - BeiDou
                                    // 6 - GLONASS

            public byte byResTrkCh; // Reserved tracking channel for this constellation

            public byte byMaxTrkCh; // Maximum number of tracking channels allowed for 
                                    // this constellation 

            public uint unFlags;    // BIT(16) -Enable - Whether this constellation is to
                                    // be enabled or not

        }

        public List<CfgBlock> lstCfgBlocks;


        private UBloxGNSSSystemCfgDataMessage()
        {
        }

        public UBloxGNSSSystemCfgDataMessage(byte[] arrMsg)
            : base(arrMsg)
        {
        }

        public override UBloxMessageType Type
        {
            get { return UBloxMessageType.GNSSSystemCfgData; }
        }

        public override void Read()
        {
            // The payload is a 4-byte preamble (version, hardware channels, channels in use, block
            // count) plus one 8-byte block per count; with 5 blocks that is 4 + 5 * 8 = 44 bytes.
            // The count comes from the payload, not from unMsgSize, so the two must agree for the
            // checksum to be found.
            base.Read();
            byMsgVer = m_BinaryReader.ReadByte();
            byNumTrkChHw = m_BinaryReader.ReadByte();
            byNumTrkChUse = m_BinaryReader.ReadByte();

            // A block count of zero leaves this list empty rather than null.
            lstCfgBlocks = new List<CfgBlock>();
            byte byNumConfigurationBlocks = m_BinaryReader.ReadByte();

            for (int i = 0; i < byNumConfigurationBlocks; i++)
            {
                CfgBlock stCfgBlock = new CfgBlock();
                
                stCfgBlock.byGnssId = m_BinaryReader.ReadByte();
                stCfgBlock.byResTrkCh = m_BinaryReader.ReadByte();
                stCfgBlock.byMaxTrkCh = m_BinaryReader.ReadByte();
                // The fourth byte of each block is skipped, which keeps every block 8 bytes wide.
                m_BinaryReader.ReadByte();
                stCfgBlock.unFlags = m_BinaryReader.ReadUInt32();

                lstCfgBlocks.Add(stCfgBlock);
            }

            ushort crc = m_BinaryReader.ReadUInt16();

            if (!CheckCRCValue(crc))
                throw new Exception("Corrupt data! CRC check failed");

        }
    }

    // geodetic position solution
    internal class UBloxGeoPositionMessage : UBloxMessage
    {
        public uint unTOW;              // GPS time of week of the navigation epoch. (ms)
        public double dLongitude;       // Longitude. (deg)
        public double dLatitude;        // Latitude. (deg)
        public double dEllipsHeight;	// Height above ellipsoid. (m)
        public double dOrthoHeight;     // Height above mean sea level. (m)
        public double dStdDevHz;        // Horizontal accuracy estimate. (m)
        public double dStdDevV;         // Vertical accuracy estimate. (m)

        private UBloxGeoPositionMessage()
        { 
        }

        public UBloxGeoPositionMessage(byte[] arrMsg)
            : base(arrMsg)
        { 
        }

        public override UBloxMessageType Type
        {
            get { return UBloxMessageType.GeoPosition; }
        }

        public override void Read()
        {
            // Reads a 28-byte payload: the time of week, then longitude before latitude as signed
            // 32-bit counts of 1e-7 degrees. Heights follow as signed millimetres and accuracies
            // as unsigned millimetres, all converted to degrees and metres.
            base.Read();
            
            unTOW = m_BinaryReader.ReadUInt32();
            // A raw 473977420 gives 47.397742 degrees; the heights scale by 0.001, so a raw 523456
            // becomes 523.456 m.
            dLongitude = m_BinaryReader.ReadInt32() * 0.0000001; ;
            dLatitude = m_BinaryReader.ReadInt32() * 0.0000001;
            dEllipsHeight = m_BinaryReader.ReadInt32() * 0.001;
            dOrthoHeight = m_BinaryReader.ReadInt32() * 0.001;
            dStdDevHz = m_BinaryReader.ReadUInt32() * 0.001;
            dStdDevV = m_BinaryReader.ReadUInt32() * 0.001;
            ushort crc = m_BinaryReader.ReadUInt16();

            if (!CheckCRCValue(crc))
                throw new Exception("Corrupt data! CRC check failed");
        }
    }

    // GPS Ephemeris message
    // This message contains orbital parameters for one GPS satellite. 
    internal class UBloxGPSEphemerisMessage : UBloxMessage
    {
        public byte byPrnId;
        public byte byUraIndex;
        public byte byHealthStatus;

        public double dEstimatedGroupDelay;
        public uint ulIssueOfDataClock;
        public double dSVClockCorrection;
        public double dClockAgingParamS;
        public double dClockAgingParamSS;
        public double dClockAgingParamSSS;
        public double dOrbitRadiusSine;
        public double dMeanMotionDifference;
        public double dMeanAnomalyOfRefTime;

        //Keplerian Perturbation Parameters = Cic, Cis, Crc, Crs, Cuc, Cus
        public double dLatitudeCosine;      //Cuc
        public double dLatitudeSine;        //Cus


        public double dExcentricity;        //e
        public double dRootSemiMajorAxis;   //a

        public double dOmega0;
        public double dRefTime;             //t
        public double dInclinationCosine;   //Cic
        public double dInclinationSine;     //Cis
        public double dOrbitRadiusCosine;   //Crc
        public double dInclinationAngleAtRefTime;
        public double dPerigeeArgument;
        public double dRateOfRightAscension;
        public double dRateOfInclinationAngle;

        private UBloxGPSEphemerisMessage()
        {
        }

        public UBloxGPSEphemerisMessage(byte[] arrMsg)
            : base(arrMsg)
        {
        }

        public override UBloxMessageType Type
        {
            get { return UBloxMessageType.GPSEphemeris; }
        }

        public override void Read()
        {
            // Reads a 68-byte payload strictly in wire order, which differs from the field
            // declarations. Each integer is multiplied by a power of two, so a signed 32-bit value
            // scaled by 2^-31 lies in [-1, 1).
            base.Read();

            m_BinaryReader.ReadByte(); //nMessageVersion
            m_BinaryReader.ReadByte(); // reserved1
            byPrnId = m_BinaryReader.ReadByte();
            m_BinaryReader.ReadByte(); // reserved2
            m_BinaryReader.ReadByte(); // reserved3

            byUraIndex = m_BinaryReader.ReadByte();
            byHealthStatus = m_BinaryReader.ReadByte();

            // The group delay comes from a single signed byte, so it ranges over -128 to 127 steps
            // of 2^-31.
            dEstimatedGroupDelay = m_BinaryReader.ReadSByte() * Math.Pow(2, -31);
            ulIssueOfDataClock = m_BinaryReader.ReadUInt16();
            // Scaled up by 2^4, so a raw 100 becomes 1600; dRefTime below uses the same factor.
            dSVClockCorrection = m_BinaryReader.ReadUInt16() * Math.Pow(2, 4);

            m_BinaryReader.ReadByte(); //unReserved
            // The three clock parameters arrive in the reverse of their declaration order: SSS
            // first, then SS, then S.
            dClockAgingParamSSS = m_BinaryReader.ReadSByte() * Math.Pow(2, -55);
            dClockAgingParamSS = m_BinaryReader.ReadInt16() * Math.Pow(2, -43);
            dClockAgingParamS = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);
            dOrbitRadiusSine = m_BinaryReader.ReadInt16() * Math.Pow(2, -5);
            dMeanMotionDifference = m_BinaryReader.ReadInt16() * Math.Pow(2, -43);
            dMeanAnomalyOfRefTime = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);

            dLatitudeCosine = m_BinaryReader.ReadInt16() * Math.Pow(2, -29);
            dLatitudeSine = m_BinaryReader.ReadInt16() * Math.Pow(2, -29);
            // An unsigned 32-bit value times 2^-33 stays below 0.5; a raw 2^30 gives 0.125.
            dExcentricity = m_BinaryReader.ReadUInt32() * Math.Pow(2, -33);
            // A raw 2^24 gives 2^24 * 2^-19 = 32.
            dRootSemiMajorAxis = m_BinaryReader.ReadUInt32() * Math.Pow(2, -19);
            dRefTime = m_BinaryReader.ReadUInt16() * Math.Pow(2, 4);
            dInclinationCosine = m_BinaryReader.ReadInt16() * Math.Pow(2, -29);
            dOmega0 = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);
            dInclinationSine = m_BinaryReader.ReadInt16() * Math.Pow(2, -29);
            dOrbitRadiusCosine = m_BinaryReader.ReadInt16() * Math.Pow(2, -5);
            dInclinationAngleAtRefTime = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);
            dPerigeeArgument = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);
            dRateOfRightAscension = m_BinaryReader.ReadInt32() * Math.Pow(2, -43);
            dRateOfInclinationAngle = m_BinaryReader.ReadInt16() * Math.Pow(2, -43);


            // These last two reads drop the trailing payload bytes, so the checksum is read right
            // after the 68-byte payload.
            m_BinaryReader.ReadByte();//cReserved6

            m_BinaryReader.ReadByte();//cReserved7

            ushort crc = m_BinaryReader.ReadUInt16();

            if (!CheckCRCValue(crc))
                throw new Exception("Corrupt data! CRC check failed");
        }
    }

    // GLONASS Ephemeris message
    // This message contains orbital parameters for one GLONASS satellite. 
    internal class UBloxGlonassEphemerisMessage : UBloxMessage
    {
        public byte byPrnId;
        public byte bySatelliteType;

        public double dPosX;         //X
        public double dPosY;         //Y
        public double dPosZ;         //Z
        public double dVelX;         //X'
        public double dVelY;         //Y'
        public double dVelZ;         //Z'
        public double dLSAccuracyX;  //X" Lon/Sat system accuracy
        public double dLSAccuracyY;  //Y"
        public double dLSAccuracyZ;  //Z"

        public double dTau;         //Tau (SV clock bias)

        public double dDeltaTau;    //Delta Tau
        public uint ulHealth;             // Health
        public double dFreqCorrectionGamma; //Gamma

        public uint ulAgeOfData; //Age of data, days
        public uint ulUserRange; // User Range Accuracy 

        private UBloxGlonassEphemerisMessage()
        {
        }

        public UBloxGlonassEphemerisMessage(byte[] arrMsg)
            : base(arrMsg)
        {
        }

        public override UBloxMessageType Type
        {
            get { return UBloxMessageType.GlonassEphemeris; }
        }

        public override void Read()
        {
            // Reads a 48-byte payload: an 8-byte preamble, the position, velocity and single-byte
            // X/Y/Z triples, then the clock and health terms, and finally four skipped bytes.
            base.Read();


            m_BinaryReader.ReadByte();      // m_cMessageVersion
            m_BinaryReader.ReadByte(); // reserved1
            byPrnId = m_BinaryReader.ReadByte();
            // This preamble byte is skipped; only the identifier, accuracy, health and satellite
            // type are kept from the preamble.
            m_BinaryReader.ReadByte();   //ulFrequencyNumber
            ulUserRange = m_BinaryReader.ReadByte();   // User Range Accuracy 
            ulHealth = m_BinaryReader.ReadByte();   // Health
            bySatelliteType = m_BinaryReader.ReadByte(); //cSatelliteType

            m_BinaryReader.ReadSByte();

            // Positions scale by 2^-14, so a raw 1638400 gives 100; velocities use 2^-23 and the
            // single-byte terms 2^-33.
            dPosX = m_BinaryReader.ReadInt32() * Math.Pow(2, -14);
            dPosY = m_BinaryReader.ReadInt32() * Math.Pow(2, -14);
            dPosZ = m_BinaryReader.ReadInt32() * Math.Pow(2, -14);
            dVelX = m_BinaryReader.ReadInt32() * Math.Pow(2, -23);
            dVelY = m_BinaryReader.ReadInt32() * Math.Pow(2, -23);
            dVelZ = m_BinaryReader.ReadInt32() * Math.Pow(2, -23);
            dLSAccuracyX = m_BinaryReader.ReadSByte() * Math.Pow(2, -33);
            dLSAccuracyY = m_BinaryReader.ReadSByte() * Math.Pow(2, -33);
            dLSAccuracyZ = m_BinaryReader.ReadSByte() * Math.Pow(2, -33);

            m_BinaryReader.ReadByte();//reserved5
            dFreqCorrectionGamma = m_BinaryReader.ReadInt16() * Math.Pow(2, -40);
            ulAgeOfData = m_BinaryReader.ReadByte();
            dDeltaTau = m_BinaryReader.ReadSByte() * Math.Pow(2, -30);
            // Tau and delta tau share the 2^-30 scale but differ in width: delta tau is one signed
            // byte, tau four.
            dTau = m_BinaryReader.ReadInt32() * Math.Pow(2, -30);
            // Dont care about remaining bytes

            m_BinaryReader.ReadInt32();  // remaining uncared bytes

            ushort crc = m_BinaryReader.ReadUInt16();

            if (!CheckCRCValue(crc))
                throw new Exception("Corrupt data! CRC check failed");
        }
    }

    // GALILEO Ephemeris message
    // This message contains orbital parameters for one Galilee Satellite. The message contains all the SV 
    // clock data as well as the message type 1-5 transmitted in the I/NAV data stream, which is commonly 
    // referred to as FNAV. 
    internal class UBloxGalileoEphemerisMessage : UBloxMessage
    {
        public byte byPrnId;
        public ushort unIODNav;                                   // IOD of Nav Message
        public double dDeltaN;   // Mean motion difference (deg/s)
        public double dM0;               // Mean anomaly at reference time (semicircles)
        public double dEcc;              // Eccentricity
        public double dSqrtA;        // The square root of the semi-major axis (m^1/2)
        public double dOmega0;   // Longitude of the ascending trade (semicircles) 
        public double dI0;               // Inclination at reference time 
        public double dOmega;    // Argument of Perogee
        public double dOmegaDot; // rate of change of ascending node
        public double dIDot;     // Rate of change of inclination (semicircles/s) 
        public double dCuc;           // Latitude correction cosine (rad)
        public double dCus;           // Latitude correction sine (rad) 
        public double dCrc;               // Latitude correction cosine (m)
        public double dCrs;               // Latitude correction sine (m)
        public double dCic;               // Longitude correction sine (rad)
        public double dCis;               // Longitude correction sine (rad)
        public double dAf0;          // Delta clock 1(sec)
        public double dAf1;          // Delta clock 2(sec/sec)
        public double dAf2;          // Delta Clock 3 (sec / sec ^ 2) 
        public byte bySISAIndex;        // Signal in space accuracy index
        public uint ulTOE;              // Same as toe, except in GPS seconds 
        public uint ulTOC;              // The reference time for SV clock parameters (s)
        public double dE1E5bBGD;	  // E1-E5b BGD

        public double dE1E5aBGD;	    // E1-E5a BGD
        public byte byE5bHealth;        // E5b Health
        public byte byE5bDVS;           // E5b Signal validity status
        public byte byE1bHealth;        // E1b Health Indication
        public byte byE1bDVS;           // E1b Signal validity status
        
         
        private UBloxGalileoEphemerisMessage()
        {
        }

        public UBloxGalileoEphemerisMessage(byte[] arrMsg)
            : base(arrMsg)
        {
        }

        public override UBloxMessageType Type
        {
            get { return UBloxMessageType.GalileoEphemeris; }
        }

        public override void Read()
        {
            // Reads a 76-byte payload whose order differs from the field declarations. Orbital
            // terms use the same power-of-two scaling as the GPS reader, and the clock terms use
            // 2^-34, 2^-46 and 2^-59.
            base.Read();

            m_BinaryReader.ReadByte(); //nMessageVersion
            m_BinaryReader.ReadByte(); // reserved1
            byPrnId = m_BinaryReader.ReadByte();
            m_BinaryReader.ReadByte(); // reserved2
            unIODNav = m_BinaryReader.ReadUInt16();
            dDeltaN = m_BinaryReader.ReadInt16() * Math.Pow(2, -43);
            dM0 = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);
            dEcc = m_BinaryReader.ReadUInt32() * Math.Pow(2, -33);
            dSqrtA = m_BinaryReader.ReadUInt32() * Math.Pow(2, -19);
            dOmega0 = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);
            dI0 = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);
            dOmega = m_BinaryReader.ReadInt32() * Math.Pow(2, -31);
            dOmegaDot = m_BinaryReader.ReadInt32() * Math.Pow(2, -43);
            dIDot = m_BinaryReader.ReadInt16() * Math.Pow(2, -43);
            dCuc = m_BinaryReader.ReadInt16() * Math.Pow(2, -29);
            dCus = m_BinaryReader.ReadInt16() * Math.Pow(2, -29);
            dCrc = m_BinaryReader.ReadInt16() * Math.Pow(2, -5);
            dCrs = m_BinaryReader.ReadInt16() * Math.Pow(2, -5);
            dCic = m_BinaryReader.ReadInt16() * Math.Pow(2, -29);
            dCis = m_BinaryReader.ReadInt16() * Math.Pow(2, -29);
            // A raw 1000 becomes 60000 s; the largest raw value, 65535, gives 3932100, which fits
            // in uint.
            ulTOE = m_BinaryReader.ReadUInt16() * 60u;//Multiply by 60 to convert to seconds
            dAf0 = m_BinaryReader.ReadInt32() * Math.Pow(2, -34);
            dAf1 = m_BinaryReader.ReadInt32() * Math.Pow(2, -46);
            dAf2 = m_BinaryReader.ReadSByte() * Math.Pow(2, -59);
            bySISAIndex = m_BinaryReader.ReadByte();
            ulTOC = m_BinaryReader.ReadUInt16() * 60u;//Multiply by 60 to convert to seconds
            dE1E5bBGD = m_BinaryReader.ReadInt16() * Math.Pow(2, -32);
            // The two bytes after the E1-E5b value are read and dropped.
            m_BinaryReader.ReadInt16();
            byE1bHealth = m_BinaryReader.ReadByte();
            byE1bDVS = m_BinaryReader.ReadByte();
            byE5bHealth = m_BinaryReader.ReadByte();
            byE5bDVS = m_BinaryReader.ReadByte();

            // Skipping the last four payload bytes makes the checksum read start right after the
            // 76-byte payload.
            m_BinaryReader.ReadInt32();


            ushort crc = m_BinaryReader.ReadUInt16();

            if (!CheckCRCValue(crc))
                throw new Exception("Corrupt data! CRC check failed");
        }
    }
}
