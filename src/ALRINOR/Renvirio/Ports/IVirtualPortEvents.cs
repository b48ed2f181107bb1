namespace ALRINOR.Renvirio.Ports
{
    public interface IVirtualPortEvents
    {
        /// <summary>
        /// Occurs when additional bytes are available in the buffer.
        /// </summary>
        event System.IO.Ports.SerialDataReceivedEventHandler DataReceived;
    }
}
