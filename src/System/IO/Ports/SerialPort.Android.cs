/*
 * Declares serial-port enums and a data-received delegate under System.IO.Ports, so code that
 * refers to these names resolves against them; the members carry no behavior.
 */
namespace System.IO.Ports
{
    public enum SerialData
    {
        Chars = 1,
        Eof = 2
    }

    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public enum Parity
    {
        None,
        Odd,
        Even,
        Mark,
        Space
    }

    public enum StopBits
    {
        None,
        One,
        Two,
        OnePointFive
    }

    public enum Handshake
    {
        None,
        XOnXOff,
        RequestToSend,
        RequestToSendXOnXOff
    }
}
