/*
 * Event types for a hosted network: a handler delegate that takes the base argument type, an error
 * variant that carries the exception, and an exception type with no message.
 */
using System;

namespace ALRINOR.Renvirio
{
	public abstract class HostedNetworkEvents
	{
		public delegate void EventHandler(HostedNetworkEventArgs args);
	}

    public class HostedNetworkEventArgs
    {
        public HostedNetworkEventArgs(){}
    }

    public class HostedNetworkErrorEventArgs : HostedNetworkEventArgs
    {
        public Exception Exception { get; set; }

        public HostedNetworkErrorEventArgs(Exception ex)
        {
            Exception = ex;
        }
    }

    public class HostedNetworkException : Exception
    {
        public HostedNetworkException(){}
    }

}
