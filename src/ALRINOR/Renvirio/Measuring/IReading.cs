/*
 * Defines a COM-visible reading: a timestamped value, the definition describing it, and a
 * conversion of the value to a chosen unit.
 */
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.Utilities;
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Measuring
{
   [Guid("9BE2038C-FA2D-44C5-A7EE-B370569821F2")]
   [ComVisible(true)]
   [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface IReading
   {
      Object Value { get; }
      DateTime TimeStamp { get; }
      IReadingDefinition Definition { get; }
      double ConvertTo(MeasurementUnit eTgtUnit);
   }
}
