/*
 * A plain field container for a receiver message header: ID, type, port, sequence, idle time,
 * timing, receiver status and software version.
 */
using System;

namespace ALRINOR.Renvirio.GNSS
{
    class NovatelMessageHeader
    {
        public UInt16 unMsgID;
        public byte byMessageType;
        public byte byPortAddress;
        public UInt16 unSequenceNr;
        public byte byIdleTime;
        public byte byTimeStatus;
        public GNSSTime MsgTime;
        public UInt32 ulReceiverStatus;
        public UInt16 unReserved;
        public UInt16 unReceiverSWVersion;
    }
}
