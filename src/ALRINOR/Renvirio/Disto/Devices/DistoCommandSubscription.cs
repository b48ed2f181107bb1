/*
 * Routes parsed Disto responses to handlers registered per command. AddSubscription and
 * RemoveSubscription keep one multicast delegate per DistoCommands value, and
 * CommandReaderDataReceived, whose signature matches the reader's OnDataReceived event, turns a
 * response string into command arguments through DistoCommandCodeHelper and calls that command's
 * delegate.
 */
namespace ALRINOR.Renvirio.Disto.Devices
{
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    internal class DistoCommandSubscription
    {
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        private readonly Dictionary<DistoCommands, Action<DistoCommandEventArgs>> m_distoSubscriptions;

        public DistoCommandSubscription()
        {
            m_distoSubscriptions = new Dictionary<DistoCommands, Action<DistoCommandEventArgs>>();
        }

        internal void AddSubscription(DistoCommands command, Action<DistoCommandEventArgs> action)
        {
            if (m_distoSubscriptions.ContainsKey(command))
            {
                // Combining with += lets several handlers share a command; adding the same handler
                // twice makes it run twice.
                m_distoSubscriptions[command] += action;
            }
            else
            {
                m_distoSubscriptions[command] = action;
            }
        }

        internal void RemoveSubscription(DistoCommands command, Action<DistoCommandEventArgs> action)
        {
            if (m_distoSubscriptions.ContainsKey(command))
            {
                // Removing the last handler leaves the key mapped to null, which the null check at
                // 1346 skips.
                m_distoSubscriptions[command] -= action;
            }
        }

        internal void CommandReaderDataReceived(DistoResponseReceivedArgs responseReceivedArgs)
        {
            log.Debug(string.Format("responseReceivedArgs:{0}", responseReceivedArgs.Response));
            // The as cast gives null when the helper returns anything other than
            // DistoCommandEventArgs, and then no handler is called.
            DistoCommandEventArgs cmdArgsArg = DistoCommandCodeHelper.CreateCommandEventArgs(responseReceivedArgs.Response) as DistoCommandEventArgs;
            if (cmdArgsArg != null
                && m_distoSubscriptions != null
                && m_distoSubscriptions.ContainsKey(cmdArgsArg.Command)
                && m_distoSubscriptions[cmdArgsArg.Command] != null)
            {
                Action<DistoCommandEventArgs> distoCommandAction = m_distoSubscriptions[cmdArgsArg.Command];
                // Locking on the delegate instance serializes calls to the same handler set across
                // the reader's per-line threads; adding or removing a handler creates a new
                // delegate, so a call already running on the old instance does not block one on
                // the new.
                lock (distoCommandAction)
                {
                    distoCommandAction(cmdArgsArg);
                }
            }
        }
    }
}
