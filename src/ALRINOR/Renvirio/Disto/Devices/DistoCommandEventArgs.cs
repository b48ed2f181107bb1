/*
 * Wraps a device response as event data. The constructor keeps the raw parameter map and turns the
 * code at key 0 into a DistoCommands value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using log4net;

namespace ALRINOR.Renvirio.Disto.Devices
{
    internal class DistoCommandEventArgs : EventArgs
    {
        #region static

        protected static ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region c'tors and clean up

        public DistoCommandEventArgs(Dictionary<int, string> args)
        {
            try
            {
                Parameters = args;
                // Parameters is assigned first, so it survives a failed lookup. If key 0 is
                // missing or its code cannot be mapped, the error is only logged and Command keeps
                // its default value.
                Command = (DistoCommands) DistoCommandCodeHelper.GetEnum(args[0]);
            }
            catch (Exception e)
            {
                log.Debug("error while creating DistoCommandEventArgs" + e.Message, e);
            }
        }

        #endregion

        #region public properties

        public DistoCommands Command { get; set; }

        #endregion

        #region protected properties

        protected Dictionary<int, string> Parameters { get; set; }

        #endregion
    }
}
