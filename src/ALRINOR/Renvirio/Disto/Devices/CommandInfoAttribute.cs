/*
 * Tags each device command and event code with a text token, a transport protocol and an
 * event-args type through DistoCommandInfoAttribute, and declares two delegates: one returns
 * whether data is available and one returns a line of text.
 */
namespace ALRINOR.Renvirio.Disto.Devices
{
    internal delegate bool DataAvailable();
    internal delegate string ReadLineMethod();

    enum CommandProtocol
    {
        Udp,
        Tcp
    }
    enum DistoCommands
    {
        [DistoCommandInfoAttribute("ma", CommandProtocol.Tcp, typeof(DistoMeasureAngleEventArgs))]
        MeasureAngle,
        
        [DistoCommandInfoAttribute("a", CommandProtocol.Tcp, typeof(DistoCommandEventArgs))]
        Ping,
        
        [DistoCommandInfoAttribute("who", CommandProtocol.Udp, typeof(DistoWhoCommandEventArgs))]
        Who,

        /// <summary>
        /// DISTO_WHO shares the value of Who, so Enum.GetName on that value may return either name.
        /// </summary>
        DISTO_WHO = Who,

        /// <summary>
        /// Invalid sits outside the implicit values 0, 1 and 2 and carries no attribute.
        /// </summary>
        Invalid = -1


    }

    enum DistoEventCodes
    {
        [DistoCommandInfoAttribute("EvLev", CommandProtocol.Tcp, typeof(DistoLevelStatusEventArgs))]
        LevelStatus,
        
        [DistoCommandInfoAttribute("EvMp", CommandProtocol.Tcp, typeof(DistoEventMeasurePolarEventArgs))]
        MeasurePolar, 
        
        [DistoCommandInfoAttribute("EvMpi", CommandProtocol.Tcp, typeof(DistoEventMeasurePolarImageEventArgs))]
        MeasurePolarImage,

        Invalid = -1
    }  
}
