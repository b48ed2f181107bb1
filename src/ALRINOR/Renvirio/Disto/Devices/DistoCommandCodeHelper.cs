/*
 * The Disto command vocabulary as the callers use it: the attribute that ties a DistoCommands or
 * DistoEventCodes member to its wire code, protocol and event-args type; the helper that turns a
 * received line into those event args; the args classes of the replies and events that DistoDevice
 * and SurveyEngineDisto read. A line is split at white space: entry 0 is the code, the rest are
 * the parameters in order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Reflection;

namespace ALRINOR.Renvirio.Disto.Devices
{
    [AttributeUsage(AttributeTargets.Field)]
    internal class DistoCommandInfoAttribute : Attribute
    {
        public DistoCommandInfoAttribute(string commandCode, CommandProtocol protocol, Type eventArgsType)
        {
            CommandCode = commandCode;
            Protocol = protocol;
            EventArgsType = eventArgsType;
        }

        public string CommandCode { get; private set; }
        public CommandProtocol Protocol { get; private set; }
        public Type EventArgsType { get; private set; }
    }

    internal static class DistoCommandCodeHelper
    {
        /// <summary>The attribute on the given DistoCommands/DistoEventCodes member, or null.</summary>
        internal static Attribute GetCommandInfo(Enum value)
        {
            // compared by value: an alias member (DISTO_WHO = Who) may be the name ToString gives
            foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var info = field.GetCustomAttribute<DistoCommandInfoAttribute>();
                if (info != null && field.GetValue(null).Equals(value))
                    return info;
            }
            return null;
        }

        /// <summary>The DistoCommands or DistoEventCodes member whose wire code is <paramref name="code"/>.</summary>
        internal static Enum GetEnum(string code)
        {
            foreach (Type enumType in new[] { typeof(DistoCommands), typeof(DistoEventCodes) })
            {
                foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    var info = field.GetCustomAttribute<DistoCommandInfoAttribute>();
                    if (info != null && info.CommandCode == code)
                        return (Enum)field.GetValue(null);
                }
            }
            throw new ArgumentException("unknown disto code: " + code);
        }

        /// <summary>Splits a received line and builds the event args type registered for its code.</summary>
        internal static EventArgs CreateCommandEventArgs(string response)
        {
            if (string.IsNullOrWhiteSpace(response))
                return null;

            string[] tokens = response.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            var parameters = new Dictionary<int, string>();
            for (int i = 0; i < tokens.Length; i++)
                parameters[i] = tokens[i];

            var info = (DistoCommandInfoAttribute)GetCommandInfo(GetEnum(tokens[0]));
            return (EventArgs)Activator.CreateInstance(info.EventArgsType, parameters);
        }

        internal static double ToDouble(Dictionary<int, string> parameters, int index)
        {
            return double.Parse(parameters[index], CultureInfo.InvariantCulture);
        }
    }

    internal class DistoResponseReceivedArgs : EventArgs
    {
        public DistoResponseReceivedArgs(string response)
        {
            Response = response;
        }

        public string Response { get; private set; }
    }

    /// <summary>"ma" reply: ma &lt;level status&gt;.</summary>
    internal class DistoMeasureAngleEventArgs : DistoCommandEventArgs
    {
        public DistoMeasureAngleEventArgs(Dictionary<int, string> args) : base(args)
        {
            LevelStatus = (LevelStatus)int.Parse(args[1], CultureInfo.InvariantCulture);
        }

        public LevelStatus LevelStatus { get; private set; }
    }

    /// <summary>"who" reply: who &lt;serial number&gt; &lt;software version&gt; &lt;ip address&gt;.</summary>
    internal class DistoWhoCommandEventArgs : DistoCommandEventArgs
    {
        public DistoWhoCommandEventArgs(Dictionary<int, string> args) : base(args)
        {
            SerialNumber = args[1];
            SoftwareVersion = args[2];
            IpAddress = IPAddress.Parse(args[3]);
        }

        public string SerialNumber { get; private set; }
        public string SoftwareVersion { get; private set; }
        public IPAddress IpAddress { get; private set; }
    }

    /// <summary>"EvLev" event: EvLev &lt;level status&gt;.</summary>
    internal class DistoLevelStatusEventArgs : DistoEventEventArgs
    {
        public DistoLevelStatusEventArgs(Dictionary<int, string> parameters) : base(parameters)
        {
            LevelStatus = (LevelStatus)int.Parse(parameters[1], CultureInfo.InvariantCulture);
        }

        public LevelStatus LevelStatus { get; private set; }
    }

    /// <summary>"EvMp" event: EvMp &lt;hz&gt; &lt;v&gt; &lt;distance&gt;.</summary>
    internal class DistoEventMeasurePolarEventArgs : DistoEventEventArgs
    {
        public DistoEventMeasurePolarEventArgs(Dictionary<int, string> parameters) : base(parameters)
        {
            HZ = DistoCommandCodeHelper.ToDouble(parameters, 1);
            V = DistoCommandCodeHelper.ToDouble(parameters, 2);
            Dist = DistoCommandCodeHelper.ToDouble(parameters, 3);
        }

        public double HZ { get; private set; }
        public double V { get; private set; }
        public double Dist { get; private set; }
    }

    /// <summary>"EvMpi" event: EvMpi &lt;hz&gt; &lt;v&gt; &lt;distance&gt; &lt;image, base64&gt;.</summary>
    internal class DistoEventMeasurePolarImageEventArgs : DistoEventMeasurePolarEventArgs
    {
        public DistoEventMeasurePolarImageEventArgs(Dictionary<int, string> parameters) : base(parameters)
        {
            ImageSvga = parameters.ContainsKey(4) ? Convert.FromBase64String(parameters[4]) : null;
        }

        public byte[] ImageSvga { get; private set; }
    }

    internal class ConnectionErrorException : Exception
    {
        public ConnectionErrorException(string message, IPAddress address, Exception inner)
            : base(address == null ? message : message + " (" + address + ")", inner)
        {
            Address = address;
        }

        public IPAddress Address { get; private set; }
    }
}
