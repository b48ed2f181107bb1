/*
 * Defines a COM-visible, named category that groups the reading definitions it supports.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Measuring
{
   [Guid("096F41B1-1FE7-4366-8678-C4DAD71B1257")]
   [ComVisible(true)]
   [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface IReadingCategory
   {
      string Name { get; }
      IEnumerable<IReadingDefinition> SupportedValues { get; }
   }
}
