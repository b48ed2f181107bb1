/*
 * Carries a Disto event code, built either from a code directly or from a parameter dictionary
 * whose entry 0 is converted through DistoCommandCodeHelper.GetEnum; errors while building are
 * logged and not rethrown.
 */
namespace ALRINOR.Renvirio.Disto.Devices
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using log4net;

    internal class DistoEventEventArgs : EventArgs
    {
        protected static ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        protected Dictionary<int, string> Parameters;

        public DistoEventCodes EventCode { get; set; }

        public string EventDescription { get; set; }

        public DistoEventEventArgs(DistoEventCodes code)
        {
            try
            {
                EventCode = code;

                // The description is the enum member's name; the dictionary constructor does not
                // set it, so there it stays null.
                EventDescription = code.ToString();
            }
            catch (Exception e)
            {
                log.Debug("error while creating DistoEventEventArgs" + e.Message, e);
            }
        }

        public DistoEventEventArgs(Dictionary<int, string> parameters)
        {
            try
            {
                // Parameters is stored before the lookup, so if key 0 is missing the
                // KeyNotFoundException is logged, Parameters is still set, and EventCode keeps its
                // default.
                Parameters = parameters;
                EventCode = (DistoEventCodes)DistoCommandCodeHelper.GetEnum(parameters[0]);
            }
            catch (Exception e)
            {
                log.Debug("error while creating DistoEventEventArgs" + e.Message, e);
            }
        }
    }
}
