/*
 * Exception types for unregistered equipment, invalid equipment, missing maintenance and lost
 * connection. Three of them offer the usual parameterless, message and inner-exception
 * constructors.
 */
using System;

namespace ALRINOR.Renvirio.Framework
{
    public class MyWorldEquipmentNotRegisteredException : Exception
    {
        public MyWorldEquipmentNotRegisteredException() { }
        public MyWorldEquipmentNotRegisteredException(string message) : base(message) { }
        public MyWorldEquipmentNotRegisteredException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class MyWorldInvalidEquipmentException : Exception
    {
        public MyWorldInvalidEquipmentException() { }
        public MyWorldInvalidEquipmentException(string message) : base(message) { }
        public MyWorldInvalidEquipmentException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Only a parameterless constructor exists here, so this exception always carries the default
    /// message and cannot wrap a cause.
    /// </summary>
    public class MyWorldNoMaintanceException : Exception
    {
        public MyWorldNoMaintanceException() { }
    }

    public class MyWorldNoConnectionException : Exception
    {
        public MyWorldNoConnectionException() { }
        public MyWorldNoConnectionException(string message) : base(message) { }
        public MyWorldNoConnectionException(string message, Exception innerException) : base(message, innerException) { }
    }

}
