/*
 * Maps exact runtime types to handlers registered with Case and runs the matching one in Switch.
 */
using System;
using System.Collections.Generic;

namespace ALRINOR.Renvirio
{
  public class TypeSwitch
  {
    Dictionary<Type, Action<object>> matches = new Dictionary<Type, Action<object>>();

    public TypeSwitch Case<T>(Action<T> action)
    {
      matches.Add(typeof(T), (x) => action((T)x));
      return this;
    }

    public void Switch(object x)
    {
      // Lookup is by exact type: an unregistered or derived type throws KeyNotFoundException, and
      // a null x throws.
      matches[x.GetType()](x);
    }
  }
}
