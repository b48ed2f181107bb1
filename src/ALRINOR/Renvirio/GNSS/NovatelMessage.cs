/*
 * Decodes binary receiver log messages, held in a byte array, into typed fields. Each subclass is
 * built over the whole message, which becomes the contents of a read-only MemoryStream. Its Read
 * override first calls base.Read, which parses the 28-byte header into MsgHdr and creates
 * m_BinaryReader; it then reads its own payload fields in wire order through that reader. Most
 * subclasses end by reading a trailing 32-bit CRC and comparing it with CRC32 over every earlier
 * byte, throwing if they differ. Payload fields and the cut-off message's Type mean something only
 * after Read, and float and ASCII fields pass through the static m_byBuffer shared by every
 * instance.
 */
using System;
using System.Text;
using System.IO;
using ALRINOR.Renvirio.Utilities;
using log4net;

namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// Base for every message type. The message bytes are the stream itself, so Seek, Position,
    /// Length and GetBuffer all refer to one message.
    /// </summary>
    abstract class NovatelMessage : MemoryStream
    {
        static log4net.ILog log
            = log4net.LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Static scratch buffer shared by every instance. Float and fixed-length ASCII fields are
        /// copied through it, so each such read in any message overwrites it. Its 64 bytes exceed
        /// the largest chunk read into it here, which is 32 bytes.
        /// </summary>
        public static byte[] m_byBuffer = new byte[64];

        /// <summary>
        /// Created by ReadHeader over this stream and null until Read is called. Every subclass
        /// Read relies on base.Read having set it and having left the position at the first payload
        /// byte.
        /// </summary>
        protected BinaryReader m_BinaryReader;

        public NovatelMessageHeader MsgHdr = new NovatelMessageHeader();

        /// <summary>
        /// Identifies the concrete message. Most subclasses return a constant, while the cut-off
        /// angle message derives it from MsgHdr.unMsgID.
        /// </summary>
        public abstract NovatelMessageType Type { get; }

        /// <summary>
        /// Builds an empty, expandable stream; the subclasses' private parameterless constructors
        /// chain to it.
        /// </summary>
        protected NovatelMessage()
        {
        }

        /// <summary>
        /// Wraps Msg itself, from index 0 over its full length. Writable is false, so the message
        /// cannot be changed through the stream. PubliclyVisible is true, so the GetBuffer call in
        /// ComputeCRCValue is allowed. A null Msg fails on Msg.Length before the base constructor
        /// runs.
        /// </summary>
        protected NovatelMessage(byte[] Msg)
            : base(Msg, 0, Msg.Length, false, true)
        {
        }

        /// <summary>
        /// Subclasses override this and call it first, so the header is parsed and the stream sits
        /// at offset 28 before any payload field is read.
        /// </summary>
        public virtual void Read()
        {
            ReadHeader();
        }

        protected void ReadHeader()
        {
            // The first three bytes are not parsed; reading starts at offset 3.
            Seek(3, System.IO.SeekOrigin.Begin);

            // A new reader is attached on each call. BinaryReader decodes multi-byte values
            // little-endian, so each field below takes 1, 2 or 4 bytes in that order.
            m_BinaryReader = new BinaryReader(this);

            // The byte at offset 3 is read and discarded, which puts the message ID at offsets
            // 4-5.
            m_BinaryReader.ReadByte();

            MsgHdr.unMsgID = m_BinaryReader.ReadUInt16();
            MsgHdr.byMessageType = m_BinaryReader.ReadByte();
            MsgHdr.byPortAddress = m_BinaryReader.ReadByte();

            // Offsets 8-9 are skipped, so the sequence number starts at offset 10.
            m_BinaryReader.ReadUInt16();

            MsgHdr.unSequenceNr = m_BinaryReader.ReadUInt16();
            MsgHdr.byIdleTime = m_BinaryReader.ReadByte();
            MsgHdr.byTimeStatus = m_BinaryReader.ReadByte();
            MsgHdr.MsgTime.unGPSweek = m_BinaryReader.ReadUInt16();
            MsgHdr.MsgTime.ulGPSMilliSeconds = m_BinaryReader.ReadUInt32();
            MsgHdr.ulReceiverStatus = m_BinaryReader.ReadUInt32();
            MsgHdr.unReserved = m_BinaryReader.ReadUInt16();
            // After this read the position is 28, the first payload byte, and every subclass
            // computes its layout from there.
            MsgHdr.unReceiverSWVersion = m_BinaryReader.ReadUInt16();

            // GNSSTime.Init is called only when both week and milliseconds are nonzero, so a
            // header with week 0 or time 0 makes no call.
            if (MsgHdr.MsgTime.unGPSweek > 0 && MsgHdr.MsgTime.ulGPSMilliSeconds > 0)
            {
                GNSSTime.Init(MsgHdr.MsgTime.unGPSweek, MsgHdr.MsgTime.ulGPSMilliSeconds);
            }
        }

        /// <summary>
        /// Passes the whole backing array except its last four bytes, which each Read takes as the
        /// received CRC. With the byte[] constructor GetBuffer returns Msg itself, so for a 36-byte
        /// message the CRC covers bytes 0 to 31.
        /// </summary>
        protected UInt64 ComputeCRCValue()
        {
            byte[] buffer = GetBuffer();
            return CRC32.ComputeCRCValue(buffer, 0, buffer.Length - 4);
        }

        /// <summary>
        /// The uint is widened to UInt64 for the comparison, so a match requires the computed value
        /// to fit in 32 bits and equal crc exactly.
        /// </summary>
        protected bool CheckCRCValue(uint crc)
        {
            return crc == ComputeCRCValue();
        }
    }

    /// <summary>
    /// One class decodes a float payload for two message IDs, and Type is the only thing that tells
    /// them apart.
    /// </summary>
    class NovatelCutOffAngleMessage : NovatelMessage
    {
        public float fCutOffAngle;

        /// <summary>
        /// Private, so outside this class an instance can only be made from a message byte array.
        /// </summary>
        private NovatelCutOffAngleMessage()
        {
        }

        public NovatelCutOffAngleMessage(byte[] Msg)
            : base(Msg)
        {
        }

        public override NovatelMessageType Type
        {
            get
            {
                // Unlike the other subclasses, the result depends on the parsed header. ID 50
                // gives CutOffAngleGPS, ID 735 gives CutOffAngleGlonass and any other ID gives
                // Unknown. The ID is set only once Read has run.
                NovatelMessageType enType = NovatelMessageType.Unknown;

                if (MsgHdr.unMsgID == 50)
                {
                    enType = NovatelMessageType.CutOffAngleGPS;
                }
                else if (MsgHdr.unMsgID == 735)
                {
                    enType = NovatelMessageType.CutOffAngleGlonass;
                }

                return enType;
            }
        }

        public override unsafe void Read()
        {
            base.Read();

            // Pins the shared buffer so its first four bytes can be reinterpreted as a float in
            // the host's byte order. A short read at the end of the stream throws instead of
            // decoding stale buffer bytes.
            fixed (byte* p = &NovatelMessage.m_byBuffer[0])
                if (4 != m_BinaryReader.Read(NovatelMessage.m_byBuffer, 0, 4))
                    throw new EndOfStreamException();
                else
                    fCutOffAngle = *((float*)p);

            // The CRC follows the 4-byte payload, so a complete message is 28 + 4 + 4 = 36 bytes.
            if (!CheckCRCValue(m_BinaryReader.ReadUInt32()))
            {
                throw new System.Exception("Corrupt data! CRC check failed");
            }
        }
    }

    /// <summary>
    /// The payload read here is 72 bytes, so a full message is 28 + 72 + 4 = 104 bytes including
    /// the CRC.
    /// </summary>
    class NovatelBestPositionMessage : NovatelMessage
    {
        public UInt32 ulSolutionStatus;
        public UInt32 ulPositionType;
        public double dLat;
        public double dLong;
        public double dHeight;
        public float fUndulation;
        public UInt32 ulDatumID;
        public float fStdDevLat;
        public float fStdDevLong;
        public float fStdDevHeight;
        /// <summary>
        /// Built from at most four ASCII bytes, cut at the first zero byte.
        /// </summary>
        public String strRefStationId;
        public float fDifferentialAge;
        public float fSolutionAge;
        public Byte byNumSatsTracked;
        public Byte byNumSatsUsed;
        public Byte byNumSingleObs;
        public Byte byNumMultiObs;

        private NovatelBestPositionMessage()
        {
        }

        public NovatelBestPositionMessage(byte[] Msg)
            : base(Msg)
        {
        }

        public override NovatelMessageType Type
        {
            get
            {
                return NovatelMessageType.BestPosition;
            }
        }

        public override unsafe void Read()
        {
            base.Read();

            // The buffer stays pinned for the whole block, so p stays valid for every float
            // decoded below.
            fixed (byte* p = &NovatelMessage.m_byBuffer[0])
            {
                ulSolutionStatus = m_BinaryReader.ReadUInt32();
                ulPositionType = m_BinaryReader.ReadUInt32();
                dLat = m_BinaryReader.ReadDouble();
                dLong = m_BinaryReader.ReadDouble();
                dHeight = m_BinaryReader.ReadDouble();

                // Each float is read into the first four bytes of the shared buffer and
                // reinterpreted through p, overwriting the previous float's bytes. The fields must
                // be decoded one at a time in this order.
                if (4 != m_BinaryReader.Read(NovatelMessage.m_byBuffer, 0, 4))
                    throw new EndOfStreamException();
                else
                    fUndulation = *((float*)p);

                ulDatumID = m_BinaryReader.ReadUInt32();

                if (4 != m_BinaryReader.Read(NovatelMessage.m_byBuffer, 0, 4))
                    throw new EndOfStreamException();
                else
                    fStdDevLat = *((float*)p);

                if (4 != m_BinaryReader.Read(NovatelMessage.m_byBuffer, 0, 4))
                    throw new EndOfStreamException();
                else
                    fStdDevLong = *((float*)p);

                if (4 != m_BinaryReader.Read(NovatelMessage.m_byBuffer, 0, 4))
                    throw new EndOfStreamException();
                else
                    fStdDevHeight = *((float*)p);

                int i;

                // Reads through the stream's own Read rather than the reader, then scans for the
                // first zero byte, so i ends as the string length. Bytes '1','2',0,0 give i = 2,
                // and four nonzero bytes give i = 4.
                if (4 != Read(NovatelMessage.m_byBuffer, 0, 4))
                    throw new EndOfStreamException();
                else
                    for (i = 0; i < 4; ++i)
                        if (NovatelMessage.m_byBuffer[i] == 0)
                            break;

                // Only the i bytes before the terminator are converted from ASCII to UTF-16 and
                // then turned into characters, so i = 0 yields an empty string.
                byte[] byChar = Encoding.Convert(Encoding.ASCII, Encoding.Unicode, NovatelMessage.m_byBuffer, 0, i);

                strRefStationId = new string(Encoding.Unicode.GetChars(byChar));

                if (4 != m_BinaryReader.Read(NovatelMessage.m_byBuffer, 0, 4))
                    throw new EndOfStreamException();
                else
                    fDifferentialAge = *((float*)p);

                if (4 != m_BinaryReader.Read(NovatelMessage.m_byBuffer, 0, 4))
                    throw new EndOfStreamException();
                else
                    fSolutionAge = *((float*)p);
            }

            // Four one-byte counts follow the two ages, at payload offsets 64 to 67.
            byNumSatsTracked = m_BinaryReader.ReadByte();
            byNumSatsUsed = m_BinaryReader.ReadByte();
            byNumSingleObs = m_BinaryReader.ReadByte();
            byNumMultiObs = m_BinaryReader.ReadByte();

            // The four bytes at payload offsets 68-71 are read and discarded, which puts the CRC
            // at message offset 100.
            m_BinaryReader.ReadUInt32();

            if (!CheckCRCValue(m_BinaryReader.ReadUInt32()))
            {
                throw new System.Exception("Corrupt data! CRC check failed");
            }
        }
    }

    class NovatelBestSatellitesMessage : NovatelMessage
    {
        /// <summary>
        /// Each record is four 32-bit unsigned values, 16 bytes in all.
        /// </summary>
        public struct SatInfo
        {
            public UInt32 ulSystem;
            public UInt32 ulSatID;
            public UInt32 ulStatus;
            public UInt32 ulSignalMask;
        }
        public SatInfo[] arrSatInfo;

        private NovatelBestSatellitesMessage()
        {
        }

        public NovatelBestSatellitesMessage(byte[] Msg)
            : base(Msg)
        {
        }

        public override NovatelMessageType Type
        {
            get
            {
                return NovatelMessageType.BestSatellites;
            }
        }
    }

    class NovatelReceiverStatusMessage : NovatelMessage
    {
        public UInt32 ulReceiverError;
        public UInt32 ulReceiverStatus;

        private NovatelReceiverStatusMessage()
        {
        }

        public NovatelReceiverStatusMessage(byte[] Msg)
            : base(Msg)
        {
        }

        public override NovatelMessageType Type
        {
            get
            {
                return NovatelMessageType.ReceiverStatus;
            }
        }

        public override void Read()
        {
            base.Read();

            //
            // Specifies an error; normally 0.
            // Each bit in this 4-byte field means
            // different error.
            //
            ulReceiverError = m_BinaryReader.ReadUInt32();

            //
            // Specifies a software up/down status; normally 0
            //
            m_BinaryReader.ReadUInt32();

            //
            // Specifies the receiver’s status. Each bit specifies a different status.
            //
            ulReceiverStatus = m_BinaryReader.ReadUInt32();
        }
    }

    /// <summary>
    /// The payload is three 32-bit words, then 32 bytes that are not kept, then the CRC.
    /// </summary>
    class NovatelReceiverStatusEventMessage : NovatelMessage
    {
        public UInt32 ulStatusWord;
        public UInt32 ulBitPosition;
        public UInt32 ulEventType;

        private NovatelReceiverStatusEventMessage()
        {
        }

        public NovatelReceiverStatusEventMessage(byte[] Msg)
            : base(Msg)
        {
        }

        public override NovatelMessageType Type
        {
            get
            {
                return NovatelMessageType.ReceiverStatusEvent;
            }
        }

        public override void Read()
        {
            base.Read();

            // The three words take payload offsets 0 to 11, so the CRC is found at message offset
            // 28 + 12 + 32 = 72.
            ulStatusWord = m_BinaryReader.ReadUInt32();
            ulBitPosition = m_BinaryReader.ReadUInt32();
            ulEventType = m_BinaryReader.ReadUInt32();

            // The 32 bytes go into the shared scratch buffer through the stream's own Read and are
            // not stored. A short read throws, so the CRC below is only read at the expected
            // offset.
            if (32 != Read(NovatelMessage.m_byBuffer, 0, 32))
                throw new EndOfStreamException();

            if (!CheckCRCValue(m_BinaryReader.ReadUInt32()))
            {
                throw new System.Exception("Corrupt data! CRC check failed");
            }
        }
    }

    class NovatelAntennaTypeMessage : NovatelMessage
    {
        public Byte byAntennaType;
        public UInt16 unAntennaProfile;

        private NovatelAntennaTypeMessage()
        {
        }

        public NovatelAntennaTypeMessage(byte[] Msg)
            : base(Msg)
        {
        }

        public override NovatelMessageType Type
        {
            get
            {
                return NovatelMessageType.AntennaType;
            }
        }

        public override void Read()
        {
            base.Read();

            byAntennaType = m_BinaryReader.ReadByte();

            // The byte after the antenna type is discarded, so the profile sits at payload offsets
            // 2-3 and the CRC starts at offset 4.
            m_BinaryReader.ReadByte();

            unAntennaProfile = m_BinaryReader.ReadUInt16();

            if (!CheckCRCValue(m_BinaryReader.ReadUInt32()))
            {
                throw new System.Exception("Corrupt data! CRC check failed");
            }
        }
    }

    /// <summary>
    /// Derives one classification byte from a nested list of (information, type) pairs and does not
    /// keep the list.
    /// </summary>
    class NovatelChannelConfigMessage : NovatelMessage
    {
        /// <summary>
        /// Stays 0 on a new instance unless an entry's 1-based index matches ulPrnNum.
        /// </summary>
        public Byte byConfigurationType;

        private NovatelChannelConfigMessage()
        {
        }

        public NovatelChannelConfigMessage(byte[] Msg)
            : base(Msg)
        {
        }

        public override NovatelMessageType Type
        {
            get
            {
                return NovatelMessageType.ChannelConfiguration;
            }
        }

        public override void Read()
        {
            base.Read();

            // Used as the 1-based index of the entry to classify; 0, or a value above
            // ulTrkTypeNum, selects none.
            UInt32 ulPrnNum = m_BinaryReader.ReadUInt32();
            UInt32 ulTrkTypeNum = m_BinaryReader.ReadUInt32();
            // Entries are counted from 1, so j can be compared directly with ulPrnNum.
            for (UInt32 j = 1; j <= ulTrkTypeNum; j++)
            {
                // Reset for each entry, so a type code missing from an entry counts as 0 in the
                // classification below.
                UInt32 ulSatSys = 0, ulL1Status = 0, ulL2Status = 0;
                UInt32 ulTrkSatSysInfoNum = m_BinaryReader.ReadUInt32();
                for (UInt32 t = 0; t < ulTrkSatSysInfoNum; t++)
                {
                    // Each pair holds the value first and its type code second.
                    uint ulInformation = m_BinaryReader.ReadUInt32();
                    uint ulType = m_BinaryReader.ReadUInt32();
                    // Only type codes 0, 4 and 10 are kept, and if one appears twice in an entry
                    // the later value wins. Any other code reaches default, whose continue moves
                    // on to the next pair.
                    switch (ulType)
                    {
                        case 0:
                            ulSatSys = ulInformation;
                            break;
                        case 4:
                            ulL1Status = ulInformation;
                            break;
                        case 10:
                            ulL2Status = ulInformation;
                            break;
                        default:
                            continue;
                    }
                }
                // Entries other than the selected one are still read in full, so the stream
                // reaches the CRC either way.
                if (j == ulPrnNum)
                {
                    // Only exact matches map to 1 through 5. For example, 13, 1, 0 gives 2, while
                    // 13, 1, 1 falls through to 0.
                    if ((ulSatSys == 14) && (ulL1Status == 0) && (ulL2Status == 0))
                        byConfigurationType = 1;
                    else
                        if ((ulSatSys == 13) && (ulL1Status == 1) && (ulL2Status == 0))
                            byConfigurationType = 2;
                        else
                            if ((ulSatSys == 10) && (ulL1Status == 0) && (ulL2Status == 4))
                                byConfigurationType = 3;
                            else
                                if ((ulSatSys == 8) && (ulL1Status == 0) && (ulL2Status == 6))
                                    byConfigurationType = 4;
                                else
                                    if ((ulSatSys == 10) && (ulL1Status == 1) && (ulL2Status == 3))
                                        byConfigurationType = 5;
                                    else
                                        byConfigurationType = 0;
                }
            }

            // Reached only after every entry is consumed. A count larger than the data makes the
            // reader throw EndOfStreamException first.
            if (!CheckCRCValue(m_BinaryReader.ReadUInt32()))
            {
                throw new System.Exception("Corrupt data! CRC check failed");
            }
        }
    }

    /// <summary>
    /// After 8 skipped bytes the payload holds five 16-byte and two 12-byte ASCII fields, 112 bytes
    /// in all.
    /// </summary>
    class NovatelVersionMessage : NovatelMessage
    {
        public String strModel;
        public String strSerialNumber;
        public String strHardwareVersion;
        public String strFirmwareVersion;
        public String strBootCodeVersion;
        public String strFirmwareDate;
        public String strFirmwareTime;

        private NovatelVersionMessage()
        {
        }

        public NovatelVersionMessage(byte[] Msg)
            : base(Msg)
        {
        }

        public override NovatelMessageType Type
        {
            get
            {
                return NovatelMessageType.Version;
            }
        }

        public override void Read()
        {
            base.Read();

            //
            // ReceiverHardwareVersion (size ULong)
            //
            m_BinaryReader.ReadUInt32();

            //
            // Number of version Algorithms (size ULong)
            // which currently has to be 1 according to ICD
            //
            m_BinaryReader.ReadUInt32();

            // byChar and i are reused for each of the seven text fields.
            byte[] byChar;
            int i = 0;

            //
            // Version Algorithm 1
            //

            //
            // Model (ASCII-16Bytes)
            //
            if (16 != Read(NovatelMessage.m_byBuffer, 0, 16))
                throw new EndOfStreamException();

            // Finds the first zero byte, so i becomes the field's text length, or 16 if there is
            // no zero. A model padded with zeros after six characters gives i = 6.
            for (i = 0; i < 16; ++i)
                if (NovatelMessage.m_byBuffer[i] == 0)
                    break;

            // Only those i bytes are converted, so zero padding never reaches the string.
            byChar = Encoding.Convert(Encoding.ASCII, Encoding.Unicode, NovatelMessage.m_byBuffer, 0, i);

            strModel = new string(Encoding.Unicode.GetChars(byChar));

            //
            // Serial Number (ASCII-16Bytes)
            //
            i = 0;

            // Each 16-byte field is read whole even when its text is shorter, so the next field
            // always starts exactly 16 bytes later.
            if (16 != Read(NovatelMessage.m_byBuffer, 0, 16))
                throw new EndOfStreamException();

            for (i = 0; i < 16; ++i)
                if (NovatelMessage.m_byBuffer[i] == 0)
                    break;

            byChar = Encoding.Convert(Encoding.ASCII, Encoding.Unicode, NovatelMessage.m_byBuffer, 0, i);

            strSerialNumber = new string(Encoding.Unicode.GetChars(byChar));

            //
            // Hardware version (ASCII-16Bytes)
            //
            i = 0;

            if (16 != Read(NovatelMessage.m_byBuffer, 0, 16))
                throw new EndOfStreamException();

            for (i = 0; i < 16; ++i)
                if (NovatelMessage.m_byBuffer[i] == 0)
                    break;

            byChar = Encoding.Convert(Encoding.ASCII, Encoding.Unicode, NovatelMessage.m_byBuffer, 0, i);

            strHardwareVersion = new string(Encoding.Unicode.GetChars(byChar));

            //
            // Firmware Version (ASCII-16Bytes)
            //
            i = 0;

            if (16 != Read(NovatelMessage.m_byBuffer, 0, 16))
                throw new EndOfStreamException();

            for (i = 0; i < 16; ++i)
                if (NovatelMessage.m_byBuffer[i] == 0)
                    break;

            byChar = Encoding.Convert(Encoding.ASCII, Encoding.Unicode, NovatelMessage.m_byBuffer, 0, i);

            strFirmwareVersion = new string(Encoding.Unicode.GetChars(byChar));

            //
            // Boot Code Version (ASCII-16Bytes)
            //
            i = 0;

            if (16 != Read(NovatelMessage.m_byBuffer, 0, 16))
                throw new EndOfStreamException();

            for (i = 0; i < 16; ++i)
                if (NovatelMessage.m_byBuffer[i] == 0)
                    break;

            byChar = Encoding.Convert(Encoding.ASCII, Encoding.Unicode, NovatelMessage.m_byBuffer, 0, i);

            strBootCodeVersion = new string(Encoding.Unicode.GetChars(byChar));

            //
            // Firmware Date (ASCII-12Bytes)
            //
            i = 0;

            // The date and time fields are 12 bytes, so both the read and the scan stop at 12.
            if (12 != Read(NovatelMessage.m_byBuffer, 0, 12))
                throw new EndOfStreamException();

            for (i = 0; i < 12; ++i)
                if (NovatelMessage.m_byBuffer[i] == 0)
                    break;

            byChar = Encoding.Convert(Encoding.ASCII, Encoding.Unicode, NovatelMessage.m_byBuffer, 0, i);

            strFirmwareDate = new string(Encoding.Unicode.GetChars(byChar));

            //
            // Firmware Time (ASCII-12Bytes)
            //
            i = 0;

            if (12 != Read(NovatelMessage.m_byBuffer, 0, 12))
                throw new EndOfStreamException();

            for (i = 0; i < 12; ++i)
                if (NovatelMessage.m_byBuffer[i] == 0)
                    break;

            byChar = Encoding.Convert(Encoding.ASCII, Encoding.Unicode, NovatelMessage.m_byBuffer, 0, i);

            strFirmwareTime = new string(Encoding.Unicode.GetChars(byChar));
        }
    }

    /// <summary>
    /// Reads a fixed 108-byte payload of doubles and 32-bit integers, then the CRC.
    /// </summary>
    class NovatelIonoUtcMessage : NovatelMessage
    {
        public double dAlpha0;
        public double dAlpha1;
        public double dAlpha2;
        public double dAlpha3;
        public double dBeta0;
        public double dBeta1;
        public double dBeta2;
        public double dBeta3;
        public UInt32 ulRefWeek;
        public UInt32 ulTot;
        public double dA0;
        public double dA1;
        public UInt32 ulRefWeekFuture;
        public UInt32 ulDayNumber;
        public Int32 lDeltaLeapSeconds;
        public Int32 lDeltaLeapSecondsFuture;
        public UInt32 ulDeltaTime;

        private NovatelIonoUtcMessage()
        {
        }

        public NovatelIonoUtcMessage(byte[] Msg)
            : base(Msg)
        {
        }

        public override NovatelMessageType Type
        {
            get
            {
                return NovatelMessageType.IonoUtc;
            }
        }

        public override void Read()
        {
            base.Read();

            // The read order must match the wire layout exactly; swapping any two lines shifts
            // every later field and breaks the CRC position.
            dAlpha0 = m_BinaryReader.ReadDouble();
            dAlpha1 = m_BinaryReader.ReadDouble();
            dAlpha2 = m_BinaryReader.ReadDouble();
            dAlpha3 = m_BinaryReader.ReadDouble();
            dBeta0 = m_BinaryReader.ReadDouble();
            dBeta1 = m_BinaryReader.ReadDouble();
            dBeta2 = m_BinaryReader.ReadDouble();
            dBeta3 = m_BinaryReader.ReadDouble();
            ulRefWeek = m_BinaryReader.ReadUInt32();
            ulTot = m_BinaryReader.ReadUInt32();
            dA0 = m_BinaryReader.ReadDouble();
            dA1 = m_BinaryReader.ReadDouble();
            ulRefWeekFuture = m_BinaryReader.ReadUInt32();
            ulDayNumber = m_BinaryReader.ReadUInt32();
            // The two leap-second deltas are read as signed values; every other integer in this
            // payload is unsigned.
            lDeltaLeapSeconds = m_BinaryReader.ReadInt32();
            lDeltaLeapSecondsFuture = m_BinaryReader.ReadInt32();
            ulDeltaTime = m_BinaryReader.ReadUInt32();

            if (!CheckCRCValue(m_BinaryReader.ReadUInt32()))
            {
                throw new System.Exception("Corrupt data! CRC check failed");
            }
        }
    }

    class NovatelGlonassAlmanacMessage : NovatelMessage
    {
        /// <summary>
        /// One record is 76 bytes on the wire: two 32-bit values, four single bytes and eight
        /// doubles, that is 8 + 4 + 64.
        /// </summary>
        public struct AlmanacInfo
        {
            public UInt32 ulGPSWeek;
            public UInt32 ulGPSTime;
            public Byte bySlotNumber;
            public Byte byFrequencyNumber;
            public Byte bySatType;
            public Byte byHealth;
            public double dTLambdaN;
            public double dLambdaN;
            public double dDeltaI;
            public double dEcc;
            public double dArgPerigee;
            public double dDeltaT;
            public double dDeltaTD;
            public double dTau;
        }
        public AlmanacInfo[] arrAlmanacInfo;

        private NovatelGlonassAlmanacMessage()
        {
        }

        public NovatelGlonassAlmanacMessage(byte[] Msg)
            : base(Msg)
        {
        }

        public override NovatelMessageType Type
        {
            get
            {
                return NovatelMessageType.GlonassAlmanac;
            }
        }

        public override void Read()
        {
            base.Read();

            // The count is read as a signed 32-bit value and widened, so a negative count on the
            // wire stays negative and is rejected below.
            Int64 lGlonassPRN = m_BinaryReader.ReadInt32();

            // Each almanac record occupies 76 bytes, followed by the 4-byte CRC
            if (lGlonassPRN < 0 || lGlonassPRN > (Length - Position - 4) / 76)
                throw new EndOfStreamException();

            // For example, with Position 32 after the count and Length 188, (188 - 32 - 4) / 76 =
            // 2, so counts 0 to 2 pass and 3 throws before this allocation. Integer division
            // ignores a partial record.
            arrAlmanacInfo = new AlmanacInfo[lGlonassPRN];

            // Assigning through arrAlmanacInfo[i] writes into the array element in place, which
            // the struct type requires. Each pass consumes exactly 76 bytes.
            for (Int64 i = 0; i < lGlonassPRN; i++)
            {
                arrAlmanacInfo[i].ulGPSWeek = m_BinaryReader.ReadUInt32();
                arrAlmanacInfo[i].ulGPSTime = m_BinaryReader.ReadUInt32();
                arrAlmanacInfo[i].bySlotNumber = m_BinaryReader.ReadByte();
                arrAlmanacInfo[i].byFrequencyNumber = m_BinaryReader.ReadByte();
                arrAlmanacInfo[i].bySatType = m_BinaryReader.ReadByte();
                arrAlmanacInfo[i].byHealth = m_BinaryReader.ReadByte();
                arrAlmanacInfo[i].dTLambdaN = m_BinaryReader.ReadDouble();
                arrAlmanacInfo[i].dLambdaN = m_BinaryReader.ReadDouble();
                arrAlmanacInfo[i].dDeltaI = m_BinaryReader.ReadDouble();
                arrAlmanacInfo[i].dEcc = m_BinaryReader.ReadDouble();
                arrAlmanacInfo[i].dArgPerigee = m_BinaryReader.ReadDouble();
                arrAlmanacInfo[i].dDeltaT = m_BinaryReader.ReadDouble();
                arrAlmanacInfo[i].dDeltaTD = m_BinaryReader.ReadDouble();
                arrAlmanacInfo[i].dTau = m_BinaryReader.ReadDouble();
            }

            if (!CheckCRCValue(m_BinaryReader.ReadUInt32()))
            {
                throw new System.Exception("Corrupt data! CRC check failed");
            }
        }
    }

    /// <summary>
    /// Reads a fixed 224-byte payload in wire order, then the CRC.
    /// </summary>
    class NovatelGPSEphemerisMessage : NovatelMessage
    {
        public UInt32 ulPRN;
        public double dTimeStampSubframe0;
        public UInt32 ulHealthStatus;
        public UInt32 ulEphemerisData1;
        public UInt32 ulEphemerisData2;
        public UInt32 ulGPSWeek;
        public UInt32 ulZWeek;
        public double dRefTime;
        public double dRootSemiMajorAxis;
        public double dMeanMotionDifference;
        public double dMeanAnomalyOfRefTime;
        public double dExcentricity;
        public double dPerigeeArgument;
        public double dLatitudeCosine;
        public double dLatitudeSine;
        public double dOrbitRadiusCosine;
        public double dOrbitRadiusSine;
        public double dInclinationCosine;
        public double dInclinationSine;
        public double dInclinationAngleAtRefTime;
        public double dRateOfInclinationAngle;
        public double dRightAscension;
        public double dRateOfRightAscension;
        public UInt32 ulIssueOfDataClock;
        public double dSVClockCorrection;
        public double dEstimatedGroupDelay;
        public double dClockAgingParamS;
        public double dClockAgingParamSS;
        public double dClockAgingParamSSS;
        public Int32 lAntiSpoofing;
        public double dCorrectedMeanMotion;
        public double dUserRangeAccuracy;

        private NovatelGPSEphemerisMessage()
        {
        }

        public NovatelGPSEphemerisMessage(byte[] Msg)
            : base(Msg)
        {
        }

        public override NovatelMessageType Type
        {
            get
            {
                return NovatelMessageType.GPSEphemeris;
            }
        }

        public override void Read()
        {
            base.Read();

            // The values are consumed strictly in sequence, so the CRC is read at offset 28 + 224
            // = 252.
            ulPRN = m_BinaryReader.ReadUInt32();
            dTimeStampSubframe0 = m_BinaryReader.ReadDouble();
            ulHealthStatus = m_BinaryReader.ReadUInt32();
            ulEphemerisData1 = m_BinaryReader.ReadUInt32();
            ulEphemerisData2 = m_BinaryReader.ReadUInt32();

            ulGPSWeek = m_BinaryReader.ReadUInt32();
            ulZWeek = m_BinaryReader.ReadUInt32();
            dRefTime = m_BinaryReader.ReadDouble();
            dRootSemiMajorAxis = m_BinaryReader.ReadDouble();
            dMeanMotionDifference = m_BinaryReader.ReadDouble();
            dMeanAnomalyOfRefTime = m_BinaryReader.ReadDouble();
            dExcentricity = m_BinaryReader.ReadDouble();
            dPerigeeArgument = m_BinaryReader.ReadDouble();
            dLatitudeCosine = m_BinaryReader.ReadDouble();
            dLatitudeSine = m_BinaryReader.ReadDouble();
            dOrbitRadiusCosine = m_BinaryReader.ReadDouble();
            dOrbitRadiusSine = m_BinaryReader.ReadDouble();
            dInclinationCosine = m_BinaryReader.ReadDouble();
            dInclinationSine = m_BinaryReader.ReadDouble();
            dInclinationAngleAtRefTime = m_BinaryReader.ReadDouble();
            dRateOfInclinationAngle = m_BinaryReader.ReadDouble();
            dRightAscension = m_BinaryReader.ReadDouble();
            dRateOfRightAscension = m_BinaryReader.ReadDouble();
            ulIssueOfDataClock = m_BinaryReader.ReadUInt32();
            dSVClockCorrection = m_BinaryReader.ReadDouble();
            dEstimatedGroupDelay = m_BinaryReader.ReadDouble();
            dClockAgingParamS = m_BinaryReader.ReadDouble();
            dClockAgingParamSS = m_BinaryReader.ReadDouble();
            dClockAgingParamSSS = m_BinaryReader.ReadDouble();
            // The only signed integer in this payload.
            lAntiSpoofing = m_BinaryReader.ReadInt32();
            dCorrectedMeanMotion = m_BinaryReader.ReadDouble();
            dUserRangeAccuracy = m_BinaryReader.ReadDouble();

            if (!CheckCRCValue(m_BinaryReader.ReadUInt32()))
            {
                throw new System.Exception("Corrupt data! CRC check failed");
            }
        }
    }

    /// <summary>
    /// Fixed 144-byte payload with two discarded gaps, then the CRC.
    /// </summary>
    class NovatelGlonassEphemerisMessage : NovatelMessage
    {
        public UInt16 unSlotInfo;
        public UInt16 unFreqChannelOffset;
        public Byte bySatelliteType;
        public UInt16 unReferenceWeek;
        public UInt32 ulReferenceTime;
        public UInt32 ulGPSGlonassTimeOffset;
        public UInt16 unDateNumber;
        public UInt32 ulIssue;
        public UInt32 ulHealth;
        public double dPosX;
        public double dPosY;
        public double dPosZ;
        public double dVelX;
        public double dVelY;
        public double dVelZ;
        public double dLSAccuracyX;
        public double dLSAccuracyY;
        public double dLSAccuracyZ;
        public double dTau;
        public double dDeltaTau;
        public double dFreqCorrectionGamma;
        public UInt32 ulTimeOfFrameStart;
        public UInt32 ulTechParameter;
        public UInt32 ulUserRange;
        public UInt32 ulAgeOfData;
        public UInt32 ulFlags;

        private NovatelGlonassEphemerisMessage()
        {
        }

        public NovatelGlonassEphemerisMessage(byte[] Msg)
            : base(Msg)
        {
        }

        public override NovatelMessageType Type
        {
            get
            {
                return NovatelMessageType.GlonassEphemeris;
            }
        }

        public override void Read()
        {
            base.Read();

            unSlotInfo = m_BinaryReader.ReadUInt16();
            unFreqChannelOffset = m_BinaryReader.ReadUInt16();
            bySatelliteType = m_BinaryReader.ReadByte();
            // The byte after the satellite type is discarded, so unReferenceWeek starts at payload
            // offset 6.
            m_BinaryReader.ReadByte();
            unReferenceWeek = m_BinaryReader.ReadUInt16();

            ulReferenceTime = m_BinaryReader.ReadUInt32();
            ulGPSGlonassTimeOffset = m_BinaryReader.ReadUInt32();
            unDateNumber = m_BinaryReader.ReadUInt16();
            // The two bytes after unDateNumber are discarded, which keeps ulIssue at payload
            // offset 20 and the doubles from offset 28.
            m_BinaryReader.ReadUInt16();
            ulIssue = m_BinaryReader.ReadUInt32();
            ulHealth = m_BinaryReader.ReadUInt32();
            dPosX = m_BinaryReader.ReadDouble();
            dPosY = m_BinaryReader.ReadDouble();
            dPosZ = m_BinaryReader.ReadDouble();
            dVelX = m_BinaryReader.ReadDouble();
            dVelY = m_BinaryReader.ReadDouble();
            dVelZ = m_BinaryReader.ReadDouble();
            dLSAccuracyX = m_BinaryReader.ReadDouble();
            dLSAccuracyY = m_BinaryReader.ReadDouble();
            dLSAccuracyZ = m_BinaryReader.ReadDouble();
            dTau = m_BinaryReader.ReadDouble();
            dDeltaTau = m_BinaryReader.ReadDouble();
            dFreqCorrectionGamma = m_BinaryReader.ReadDouble();
            ulTimeOfFrameStart = m_BinaryReader.ReadUInt32();
            ulTechParameter = m_BinaryReader.ReadUInt32();
            ulUserRange = m_BinaryReader.ReadUInt32();
            ulAgeOfData = m_BinaryReader.ReadUInt32();
            ulFlags = m_BinaryReader.ReadUInt32();

            if (!CheckCRCValue(m_BinaryReader.ReadUInt32()))
            {
                throw new System.Exception("Corrupt data! CRC check failed");
            }
        }
    }

    /// <summary>
    /// Fixed 184-byte payload, then the CRC.
    /// </summary>
    class NovatelGalileoINAVEphemerisMessage : NovatelMessage
    {
        public UInt32 ulSatID;
        public Byte byE5bHealth;
        public Byte byE5bDVS;
        public Byte byE1bHealth;
        public Byte byE1bDVS;
        public UInt16 unIODNav;
        public Byte bySISAIndex;
        public Byte byINAVSource;
        public UInt32 ulTOE;
        public UInt32 ulTOC;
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
        public double dE1E5bBGD;

        private NovatelGalileoINAVEphemerisMessage()
        {
        }

        public NovatelGalileoINAVEphemerisMessage(byte[] Msg)
            : base(Msg)
        {
        }

        public override NovatelMessageType Type
        {
            get
            {
                return NovatelMessageType.GalileoINAVEphemeris;
            }
        }

        public override void Read()
        {
            base.Read();

            ulSatID = m_BinaryReader.ReadUInt32();
            byE5bHealth = m_BinaryReader.ReadByte();
            byE5bDVS = m_BinaryReader.ReadByte();
            // Two bytes after each health/DVS pair are discarded, so the E1b pair sits at payload
            // offsets 8-9 and unIODNav at 12-13.
            m_BinaryReader.ReadByte();
            m_BinaryReader.ReadByte();
            byE1bHealth = m_BinaryReader.ReadByte();
            byE1bDVS = m_BinaryReader.ReadByte();
            m_BinaryReader.ReadByte();
            m_BinaryReader.ReadByte();
            unIODNav = m_BinaryReader.ReadUInt16();
            bySISAIndex = m_BinaryReader.ReadByte();
            byINAVSource = m_BinaryReader.ReadByte();
            ulTOE = m_BinaryReader.ReadUInt32();
            ulTOC = m_BinaryReader.ReadUInt32();
            dM0 = m_BinaryReader.ReadDouble();
            dDeltaN = m_BinaryReader.ReadDouble();
            dEcc = m_BinaryReader.ReadDouble();
            dRootA = m_BinaryReader.ReadDouble();
            dI0 = m_BinaryReader.ReadDouble();
            dIDot = m_BinaryReader.ReadDouble();
            dOmega0 = m_BinaryReader.ReadDouble();
            dOmega = m_BinaryReader.ReadDouble();
            dOmegaDot = m_BinaryReader.ReadDouble();
            dCuc = m_BinaryReader.ReadDouble();
            dCus = m_BinaryReader.ReadDouble();
            // dCrc is an ordinary payload double, separate from the checksum compared after the
            // last field.
            dCrc = m_BinaryReader.ReadDouble();
            dCrs = m_BinaryReader.ReadDouble();
            dCic = m_BinaryReader.ReadDouble();
            dCis = m_BinaryReader.ReadDouble();
            dAf0 = m_BinaryReader.ReadDouble();
            dAf1 = m_BinaryReader.ReadDouble();
            dAf2 = m_BinaryReader.ReadDouble();
            dE1E5aBGD = m_BinaryReader.ReadDouble();
            dE1E5bBGD = m_BinaryReader.ReadDouble();

            // The payload ends at offset 28 + 184 = 212, where the CRC is read.
            if (!CheckCRCValue(m_BinaryReader.ReadUInt32()))
            {
                throw new System.Exception("Corrupt data! CRC check failed");
            }
        }
    }
}
