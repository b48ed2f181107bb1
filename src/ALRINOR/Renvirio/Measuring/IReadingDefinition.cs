/*
 * Describes one kind of reading for COM clients: a fixed name and measurement type, plus a
 * settable alias, unit and usage flags.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Measuring
{
   [Guid("C566BA53-74F0-4D76-B54B-5E1BFDC989D3")]
   [ComVisible(true)]
   [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface IReadingDefinition
   {
      string Name { get; }
      string AliasName { get; set; }
      MeasurementType MeasurementType { get; }
      MeasurementUnit MeasurementUnit { get; set; }
      bool UsedAsAttribute { get; set; }
      bool UsedAsMeasurement { get; set; }
   }
}
