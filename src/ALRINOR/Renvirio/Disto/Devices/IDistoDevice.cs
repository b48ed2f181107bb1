using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Disto.Devices
{
   public enum DistoPingResult
   {
      Success = 0,
      Timeout = 1,
      NoProtocolResponse = 2,
      Unknown = 3,

      // Names used by callers (aliases share the value they stand for).
      OK = Success,
      NetworkPingTimeout = Timeout,
      DistoNotRespond = NoProtocolResponse,
      NoResponse = NoProtocolResponse,
      UnknownError = Unknown
   };

   /// <summary>
   /// Provides an interface for Disto devices.
   /// This interface derives from <see cref="ISurveyDevice"/> interface.
   /// </summary>
   [
     Guid("620CD45F-351F-41E7-B78B-F9A508B5CB8F"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
     ComVisible(true)
   ]
   public interface IDistoDevice : Renvirio.ISurveyDevice
   {
      /// <summary>
      /// Returns true or false depending on whether the intrument is leveled or not.
      /// </summary>
      bool IsDeviceLeveled();
      /// <summary>
      /// Executes a low level Ping instruction to the instrument
      /// </summary>
      /// <returns> Returns a DistoPingResult enumerator </returns>
      DistoPingResult Ping();
   }
}
