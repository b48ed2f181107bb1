/*
 * Event data whose EventType returns a newly constructed SerialData on every read.
 */
using System;

namespace System.IO.Ports
{
    public class SerialDataReceivedEventArgs : EventArgs
    {
        public SerialData EventType { get { return new SerialData(); } }
    }
}
