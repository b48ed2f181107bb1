/*
 * Checks that a raw frame starts with the two sync bytes and that its length matches the payload
 * length field plus header and checksum. It then builds the message object chosen by the class and
 * ID bytes and lets that object parse the frame. Any failure gives false with a null message.
 * Malformed frames and exceptions are logged; unknown kinds are not.
 */
using System;
using System.Reflection;
using log4net;

namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// Reads one u-blox message (B5 62, class, ID, 16-bit payload length, payload, checksum) into the
    /// message class of its kind; the kind is class * 256 + ID (UBloxMessageType).
    /// </summary>
    internal class UBloxBinaryMessageFormat
    {
        /// <summary>
        /// Covers the sync pair, class, ID and the two length bytes; the two checksum bytes are
        /// added on top wherever the frame length is checked.
        /// </summary>
        private const int UBX_HEADER_SIZE = 6;
        private static ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public static bool Read(byte[] Msg, out UBloxMessage Data)
        {
            Data = null;
            try
            {
                // The length field is little-endian: Msg[4]=0x10, Msg[5]=0x00 means a 16-byte
                // payload, so the frame must be exactly 6 + 16 + 2 = 24 bytes long. The
                // minimum-length test runs first, so Msg[4] and Msg[5] are known to exist when
                // they are read.
                if (Msg == null || Msg.Length < UBX_HEADER_SIZE + 2 || Msg[0] != 0xB5 || Msg[1] != 0x62 ||
                    Msg.Length != UBX_HEADER_SIZE + (Msg[4] | (Msg[5] << 8)) + 2)
                {
                    log.Info("Invalid UBlox message received!");
                    return false;
                }
                // The class goes in the high byte, so class 0x01 with ID 0x07 gives the key
                // 0x0107.
                switch ((UBloxMessageType)((Msg[2] << 8) | Msg[3]))
                {
                    case UBloxMessageType.GPSTime: Data = new UBloxGPSTimeMessage(Msg); break;
                    case UBloxMessageType.DopValues: Data = new UBloxDOPMessage(Msg); break;
                    case UBloxMessageType.GeoPosition: Data = new UBloxGeoPositionMessage(Msg); break;
                    case UBloxMessageType.Observations: Data = new UBloxObservationMessage(Msg); break;
                    case UBloxMessageType.GPSEphemeris: Data = new UBloxGPSEphemerisMessage(Msg); break;
                    case UBloxMessageType.GlonassEphemeris: Data = new UBloxGlonassEphemerisMessage(Msg); break;
                    case UBloxMessageType.GalileoEphemeris: Data = new UBloxGalileoEphemerisMessage(Msg); break;
                    case UBloxMessageType.BDSEphemeris: Data = new UBloxBDSEphemerisMessage(Msg); break;
                    case UBloxMessageType.Version: Data = new UBloxVersionMessage(Msg); break;
                    case UBloxMessageType.CfgVal: Data = new UBloxCfgValMessage(Msg); break;
                    case UBloxMessageType.CfgNav: Data = new UBloxCfgNavMessage(Msg); break;
                    case UBloxMessageType.NavSat: Data = new UBloxNavSatMessage(Msg); break;
                    case UBloxMessageType.GNSSSystemCfgData: Data = new UBloxGNSSSystemCfgDataMessage(Msg); break;
                    // An unknown kind returns false with Data still null and nothing logged.
                    default: return false;
                }
                // Parsing happens only after construction, so anything it throws, such as a failed
                // checksum test in a subclass, lands in the catch below.
                Data.Read();
                return true;
            }
            catch (Exception)
            {
                Data = null;
                log.Info("Incomplete UBlox message received!");
                return false;
            }
        }
    }
}
