using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
  /// <summary>
  /// representation for the managed IUnknown wrapper...
  /// </summary>
  [Guid("00000000-0000-0000-C000-000000000046")]
  public class IUnknown : ComObject<IUnknown>
  {
    //-----------------------------------------------------------------
    //
    // Constructor...
    //
    //-----------------------------------------------------------------
    public IUnknown() { }
  };
}
