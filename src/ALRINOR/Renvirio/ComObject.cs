/*
 * Wraps a native COM interface pointer in a managed object. It keeps one process-wide cache, keyed
 * by pointer, of the wrappers built for each pointer, so a second request for the same pointer and
 * wrapper type returns the same managed instance. A wrapper comes from CreateInstance, which calls
 * a native factory and registers the new object. It can also come from GetInstance or
 * QueryInterface, which search the cache first and build a wrapper through Activator only on a
 * miss. Every read or write of the cache, including the one in the finalizer, happens under a lock
 * on the shared dictionary. The typed GetProperty and SetProperty helpers pass m_ip to a native
 * delegate and turn any nonzero return into a COMException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using log4net;

namespace ALRINOR.Renvirio
{
  /// <summary>
  /// A Managed object that wraps a COM object.
  /// </summary>
  public class ComObject<T> : ComObjectRoot 
  {

    #region Constructor and destructor...
    //-------------------------------------------------------------
    //
    // Constructor and destructor...
    //
    //-------------------------------------------------------------
    protected ComObject() : base() { }

    /// <summary>
    /// Runs on the finalizer thread. It removes this wrapper's item from the cached list for m_ip
    /// and then releases the native references it holds. Live wrappers on other threads read the
    /// same cache, so the removal takes the same lock that every lookup uses.
    /// </summary>
    ~ComObject() {
      try {
        lock (m_dicInterface2Object) {
          List<InterfaceItem> lstInterfaces;
          if (m_dicInterface2Object.TryGetValue(m_ip, out lstInterfaces)) {
            if (lstInterfaces != null) {
              // The item is found with Equals against m_item rather than by position, because
              // other wrappers for the same pointer may have been added or removed since this one
              // was registered.
              int nIndex = lstInterfaces.FindIndex(x => (x.Equals(m_item)));
              if (nIndex >= 0) {
                lstInterfaces.RemoveAt(nIndex);
              }
              // When no item is left for the pointer, the key itself is removed, so later lookups
              // for this pointer report it as not cached.
              if (lstInterfaces.Count() == 0) {
                m_dicInterface2Object.Remove(m_ip);
              }
            }
          }
          else {
            // A missing key is only logged; the finally block still releases the counted
            // references.
            log.Error(string.Format("~ComObject: Interface pointer: {0} / type: {1} not cached.",
              m_ip.ToInt64(), this.GetType()));
          }
        }
      }
      catch (Exception ex) {
        // we mus to do this!! otherwise we have memory leaks!!!
        log.Error(ex);
      }
      finally {
        // please note the asymetry:
        // GetIDispatch calls QueryInterface, which increments the reference count! 
        // (because otherwise the returned pointer is invalid if released
        // when the passed in interface is released)
        // Thereforse the destructor _must release the number of references
        // for a given interface!
        // A wrapper whose creation failed was never registered and holds no reference.
        for (int ii = (m_item == null) ? 0 : m_item.m_nRefCount; ii > 0; ii--) {
          // Each pass undoes one reference counted in m_item.m_nRefCount. GetInstance raises that
          // count each time it hands out this cached wrapper again, so a wrapper handed out three
          // times is released three times here.
          Release(m_ip);
        }
        // After this, any later call on the object passes a zero pointer instead of the released
        // one.
        m_item = null;
        m_ip = IntPtr.Zero;
      }
    }
    #endregion

    #region helper methods...
    //-----------------------------------------------------------------
    //
    //
    // Helper methods...
    //
    //-----------------------------------------------------------------
    private I QueryInterface<I>(out Exception ex) where I : class
    {
      ex = null;
      I objI = null;
      lock (m_dicInterface2Object) {
        // see if we have this interface stored in the cache.
        InterfaceItem _Item = null;
        objI = SearchObject<I>(m_ip, out _Item);
        if (objI != null) {
          return objI;
        }
        List<InterfaceItem> lstInterfaces;
        // A missing key means the pointer is no longer registered (the finalizer removes keys
        // whose item lists become empty), so no native call is made with it.
        if (m_dicInterface2Object.TryGetValue(m_ip, out lstInterfaces) == false) {
          log.Error(string.Format("{0}: Interface pointer: {1} not cached.", 
            "ComObjectRoot.QueryInterface", m_ip.ToInt64()));
          ex = new Exception("The underlying COM object has been disconnected from the managed object.");
          return null;
        }

        // Do not release this pointer IntPtr unmanagedInterface! ! !
        IntPtr unmanagedInterface = IntPtr.Zero;

        // call QI on the orginal IUnknown
        GuidAttribute guid = typeof(I).GetTypeInfo().GetCustomAttribute<GuidAttribute>();
        IID iidVal_qi = new IID(guid.Value);
        int hr = QueryInterface(m_ip, ref iidVal_qi, out unmanagedInterface);
        // A nonzero hr and a zero pointer both count as failure, so even a positive success code
        // is reported as a COMException carrying that hr.
        if (hr != 0 || unmanagedInterface == IntPtr.Zero) {
          ex = new COMException("QI for interface failed", hr);
          return null;
        }

        // see if we already have this interface.
        if ((objI = SearchObject<I>(unmanagedInterface, out _Item)) == null) {
          // The native QI can return a pointer that differs from m_ip, so the cache is searched
          // again under the new pointer before a fresh wrapper is built and registered.
          List<InterfaceItem> lstTarget;
          m_dicInterface2Object.TryGetValue(unmanagedInterface, out lstTarget);
          objI = CreateObject<I>(unmanagedInterface, typeof(I), lstTarget);
        }
        else {
          _Item.m_nRefCount++;
        }
      }
      if (objI != null) {
        return objI;
      }
      return null;
    }

    private static I SearchObject<I>(IntPtr ipInterface, out InterfaceItem item) where I : class
    {
      item = null;
      List<InterfaceItem> lstInterfaces;
      if (m_dicInterface2Object.TryGetValue(ipInterface, out lstInterfaces)) {
        item = lstInterfaces.Find(x => (x.m_ip == ipInterface && x.objWrapper.Target is I));
      }

      if (item != null) {
        return item.objWrapper.Target as I;
      }
      return null;
    }

    /// <summary>
    /// Builds a wrapper of typeOfInterface through its public parameterless constructor and points
    /// it at ipInterface. It records the wrapper in lstItems and stores that list under
    /// ipInterface. Must be called with the cache lock held.
    /// </summary>
    private static I CreateObject<I>(IntPtr ipInterface, Type typeOfInterface,
      List<InterfaceItem> lstItems) where I : class
    {
      // A type that does not derive from ComObjectRoot gives null here; that is logged and
      // returned as a null result, not thrown.
      ComObjectRoot objBase = Activator.CreateInstance(typeOfInterface) as ComObjectRoot;
      if (objBase == null) {
        log.Error(string.Format("{0}: Could not create an instance of: {1}", "CreateObject", typeOfInterface));
        return null;
      }
      objBase.m_ip = ipInterface;

      // The item pairs the requested type with the new wrapper; SearchObject later reads the
      // wrapper back through objWrapper.Target.
      InterfaceItem _Item = new InterfaceItem(typeOfInterface, objBase);

      // The list is null when ipInterface had no cache entry yet, which is what TryGetValue gives
      // GetInstance on a miss.
      if (lstItems == null) {
        lstItems = new List<InterfaceItem>();
      }
      lstItems.Add(_Item);

      // The indexer assignment also covers a key that exists but maps to a null list.
      if (m_dicInterface2Object.ContainsKey(ipInterface)) {
        m_dicInterface2Object[ipInterface] = lstItems;
      }
      else {
        m_dicInterface2Object.Add(ipInterface, lstItems);
      }

      return _Item.objWrapper.Target as I;
    }

    /// <summary>
    /// Native factory signature: returns an HRESULT and writes the new interface pointer.
    /// </summary>
    protected delegate int dlgCoCreateInstance(out IntPtr ipInterface);

    /// <summary>
    /// Create an instance of a COM COM component
    /// </summary>
    /// <typeparam name="I"></typeparam>
    /// <param name="dll"></param>
    protected void CreateInstance<I>(dlgCoCreateInstance dlg)
      where I : class
    {
      int hr = dlg(out m_ip);
      // Both a nonzero hr and a zero pointer throw, so the object is never registered without a
      // usable pointer.
      if (hr != 0 || m_ip == IntPtr.Zero) {
        throw new COMException("Failed to create COM object.", hr);
      }
      // Registers this already constructed object, not a new one. A key that exists with a null
      // list gets a fresh list, so the Add below always has a target.
      lock (m_dicInterface2Object) {
        List<InterfaceItem> lstItems = null;
        if (!m_dicInterface2Object.ContainsKey(m_ip)) {
          lstItems = new List<InterfaceItem>();
          m_dicInterface2Object.Add(m_ip, lstItems);
        }
        else {
          lstItems = m_dicInterface2Object[m_ip];
          if (lstItems == null) {
            lstItems = new List<InterfaceItem>();
            m_dicInterface2Object[m_ip] = lstItems;
          }
        }
        // The item records typeof(I), not the runtime class, so a subclass created this way is
        // found by lookups for I.
        lstItems.Add(new InterfaceItem(typeof(I), this));
      }
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgGetByteProperty(IntPtr ipI, out byte val);

    /// <summary>
    /// This method gets a property on the underlying COM interface with type Byte.
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <returns>The current property value.</returns>
    protected byte GetProperty(dlgGetByteProperty dlg)
    {
      byte val;
      // Every typed GetProperty and SetProperty helper follows this pattern: the delegate receives
      // m_ip, and any return other than zero becomes a COMException. Positive success codes
      // therefore throw here, while the method wrappers in the derived classes throw only on
      // negative values.
      int hr = dlg(m_ip, out val);
      if (hr != 0) {
        throw new COMException("Failed to get property.", hr);
      }
      return val;
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgSetByteProperty(IntPtr ipI, byte val);

    /// <summary>
    /// This method sets a property value on the underlying COM interface with type Byte.
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <param name="val">The new property value.</param>
    protected void SetProperty(dlgSetByteProperty dlg, byte val)
    {
      // Setters pass val as given; any conversion to native form comes from the delegate's own
      // marshalling.
      int hr = dlg(m_ip, val);
      if (hr != 0) {
        throw new COMException("Failed to set property.", hr);
      }
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgGetShortProperty(IntPtr ipI, out short val);

    /// <summary>
    /// This method gets a property on the underlying COM interface with type Short.
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <returns>The current property value.</returns>
    protected short GetProperty(dlgGetShortProperty dlg)
    {
      short val;
      int hr = dlg(m_ip, out val);
      if (hr != 0) {
        throw new COMException("Failed to get property.", hr);
      }
      return val;
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgSetShortProperty(IntPtr ipI, short val);

    /// <summary>
    /// This method sets a property value on the underlying COM interface with type Short.
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <param name="val">The new property value.</param>
    protected void SetProperty(dlgSetShortProperty dlg, short val)
    {
      int hr = dlg(m_ip, val);
      if (hr != 0) {
        throw new COMException("Failed to set property.", hr);
      }
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgGetIntProperty(IntPtr ipI, out int val);

    /// <summary>
    /// This method gets a property on the underlying COM interface with type Int.
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <returns>The current property value.</returns>
    protected int GetProperty(dlgGetIntProperty dlg)
    {
      int val;
      int hr = dlg(m_ip, out val);
      if (hr != 0) {
        throw new COMException("Failed to get property.", hr);
      }
      return val;
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgSetIntProperty(IntPtr ipI, int val);

    /// <summary>
    /// This method sets a property value on the underlying COM interface with type Int.
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <param name="val">The new property value.</param>
    protected void SetProperty(dlgSetIntProperty dlg, int val)
    {
      int hr = dlg(m_ip, val);
      if (hr != 0) {
        throw new COMException("Failed to set property.", hr);
      }
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgGetLongProperty(IntPtr ipI, out Int64 val);

    /// <summary>
    /// This method gets a property on the underlying COM interface with type Long (Int64).
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <returns>The current property value.</returns>
    protected Int64 GetProperty(dlgGetLongProperty dlg)
    {
      long val;
      int hr = dlg(m_ip, out val);
      if (hr != 0) {
        throw new COMException("Failed to get property.", hr);
      }
      return val;
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgSetLongProperty(IntPtr ipI, Int64 val);

    /// <summary>
    /// This method sets a property value on the underlying COM interface with type Long (Int64).
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <param name="val">The new property value.</param>
    protected void SetProperty(dlgSetLongProperty dlg, Int64 val)
    {
      int hr = dlg(m_ip, val);
      if (hr != 0) {
        throw new COMException("Failed to set property.", hr);
      }
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgGetBoolProperty(IntPtr ipI, out bool val);

    /// <summary>
    /// This method gets a property on the underlying COM interface with type Boolean.
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <returns>The current property value.</returns>
    protected bool GetProperty(dlgGetBoolProperty dlg) 
    {
      bool val;
      // The bool is marshalled according to the delegate signature; this helper adds no conversion
      // of its own.
      int hr = dlg(m_ip, out val);
      if (hr != 0) {
        throw new COMException("Failed to get property.", hr);
      }
      return val;
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgSetBoolProperty(IntPtr ipI, bool val);

    /// <summary>
    /// This method sets a property value on the underlying COM interface with type Boolean.
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <param name="val">The new property value.</param>
    protected void SetProperty(dlgSetBoolProperty dlg, bool val)
    {
      int hr = dlg(m_ip, val);
      if (hr != 0) {
        throw new COMException("Failed to set property.", hr);
      }
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgGetDoubleProperty(IntPtr ipI, out Double val);

    /// <summary>
    /// This method gets a property on the underlying COM interface with type Double.
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <returns>The current property value.</returns>
    protected double GetProperty(dlgGetDoubleProperty dlg)
    {
      double val;
      int hr = dlg(m_ip, out val);
      if (hr != 0) {
        throw new COMException("Failed to get property.", hr);
      }
      return val;
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgSetDoubleProperty(IntPtr ipI, Double val);

    /// <summary>
    /// This method sets a property value on the underlying COM interface with type Double.
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <param name="val">The new property value.</param>
    protected void SetProperty(dlgSetDoubleProperty dlg, double val)
    {
      int hr = dlg(m_ip, val);
      if (hr != 0) {
        throw new COMException("Failed to set property.", hr);
      }
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgGetStringProperty(IntPtr ipI, out string val);

    /// <summary>
    /// This method gets a property on the underlying COM interface with type String.
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <returns>The current property value.</returns>
    protected string GetProperty(dlgGetStringProperty dlg)
    {
      string val;
      // On success the caller gets whatever string the delegate produced, including null.
      int hr = dlg(m_ip, out val);
      if (hr != 0) {
        throw new COMException("Failed to get property.", hr);
      }
      return val;
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgSetStringProperty(IntPtr ipI, string val);

    /// <summary>
    /// This method sets a property value on the underlying COM interface with type String.
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <param name="val">The new property value.</param>
    protected void SetProperty(dlgSetStringProperty dlg, string val)
    {
      // A null string is handed to the delegate unchanged.
      int hr = dlg(m_ip, val);
      if (hr != 0) {
        throw new COMException("Failed to set property.", hr);
      }
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgGetObjectProperty(IntPtr ipI, out object val);

    /// <summary>
    /// This method gets a property on the underlying COM interface with type Object.
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <returns>The current property value.</returns>
    protected object GetProperty(dlgGetObjectProperty dlg)
    {
      object val = null;
      int hr = dlg(m_ip, out val);
      if (hr != 0) {
        throw new COMException("Failed to get property.", hr);
      }
      return val;
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgSetObjectProperty(IntPtr ipI, object val);

    /// <summary>
    /// This method sets a property value on the underlying COM interface with type Object.
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <param name="val">The new property value.</param>
    protected void SetProperty(dlgSetObjectProperty dlg, object val)
    {
      int hr = dlg(m_ip, val);
      if (hr != 0) {
        throw new COMException("Failed to set property.", hr);
      }
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgGetInterfaceProperty(IntPtr ipI, out IntPtr ipVal);

    /// <summary>
    /// This method gets a property on the underlying COM interface with type intrface pointer.
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <returns>The current property value.</returns>
    protected I GetProperty<I>(dlgGetInterfaceProperty dlg) where I : class
    {
      IntPtr ipInterface;
      // The returned pointer goes through GetInstance without AddRef. A cached wrapper is reused
      // and its count incremented; otherwise a new wrapper is created. A zero pointer returned
      // with hr 0 yields null.
      int hr = dlg(m_ip, out ipInterface);
      if (hr != 0) {
        throw new COMException("Failed to get property.", hr);
      }
      return GetInstance<I>(ipInterface);
    }

    /// <summary>
    /// This delegate invokes the native platform specific implmentation of the COM interface property call.
    /// </summary>
    /// <param name="ipI">The interface pointer.</param>
    /// <param name="val">The property value.</param>
    /// <returns>0 if no error occurred. Any value != 0 will be converted into an execption.</returns>
    protected delegate int dlgSetInterfaceProperty(IntPtr ipI, IntPtr ipVal);

    /// <summary>
    /// This method sets a property value on the underlying COM interface with type interface pointer.
    /// </summary>
    /// <param name="dlg">The delegat which is redirected to the platform specific implementation.</param>
    /// <param name="val">The new property value.</param>
    protected void SetProperty<I>(dlgSetInterfaceProperty dlg, IntPtr ipInterface)
    {
      // The pointer is passed unchanged; no reference counting or cache work happens on the
      // managed side.
      int hr = dlg(m_ip, ipInterface);
      if (hr != 0) {
        throw new COMException("Failed to set property.", hr);
      }
    }

    /// <summary>
    /// Returns the has code value for this object.
    /// </summary>
    /// <returns>Thes hashcode of the parent object.</returns>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <summary>
    /// Returns true if both items are equal, false otherwise.
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool Equals(object obj)
    {
      // Equality means the same pointer value and the same runtime class. An object of an
      // unrelated type makes the cast throw, which is caught and reported as false; a null obj
      // casts to null and is rejected by the next check.
      ComObject<T> pCom;
      try {
        pCom = (ComObject<T>)obj;
      }
      catch {
        return false;
      }
      if (pCom == null) {
        return false;
      }

      if (m_ip.ToInt64() != pCom.m_ip.ToInt64()) {
        return false;
      }
      // Two different wrapper classes over one pointer, such as an IStream and an
      // ISequentialStream, are therefore not equal.
      if (GetType() != obj.GetType()) {
        return false;
      }

      return true;
    }

    public override bool TryCast<I>() 
    {
      try {
        Exception ex;
        return ((QueryInterface<I>(out ex) != null) && (ex == null));
      }
      catch {
      }
      return false;
    }
    #endregion

    #region IBase...
    //-------------------------------------------------------------
    //
    // IBase...
    //
    //-------------------------------------------------------------
    /// <summary> 
    /// The AddRef method increments the reference count for an interface pointer to a COM object.
    /// You should call this method whenever you make a copy of an interface pointer.
    /// </summary>
    public uint AddRef()
    {
      // Acts on the native count only; the m_nRefCount that the finalizer releases is not changed.
      return AddRef(m_ip);
    }

    /// <summary>
    /// The Release method decrements the reference count for an interface pointer to a COM object.
    /// You should call the Release method when you are finished using an interface pointer.
    /// </summary>
    /// <returns>The method returns the new reference count, which should be zero if all references have been released.</returns>
    public uint Release()
    {
      // Forwards to the static Release on m_ip and returns the native count it reports;
      // m_nRefCount is not adjusted.
      return Release(m_ip);
    }

    /// <summary>
    /// Throws the exception captured by the private overload. When building the wrapper fails
    /// without an error, because the type is not a ComObjectRoot, the result is null instead.
    /// </summary>
    public override I QueryInterface<I>()
    {
      Exception ex;
      I objI = QueryInterface<I>(out ex);
      if (ex != null)
      {
        throw ex;
      }
      return objI;
    }

    /// <summary>
    /// Gets an instance for a given native COM interface pointer
    /// </summary>
    /// <typeparam name="I">The namaged type to create</typeparam>
    /// <param name="dll">The native COM interface pointer</param>
    /// <param name="bAddRef">Determines if the reference count should be incremented.</param>
    /// <returns>A new or already existing object.</returns>
    public static I GetInstance<I>(IntPtr ipInterface, bool bAddRef = false) where I : class
    {
      // The whole lookup-or-create runs under the cache lock, so two threads asking for the same
      // pointer and type end up with one wrapper.
      I objI = null;
      lock (m_dicInterface2Object) {
        // A zero pointer skips all work and the method returns null.
        if (ipInterface != IntPtr.Zero) {
          if (bAddRef) {
            // bAddRef raises the native count before the lookup; this is separate from the
            // m_nRefCount bookkeeping below.
            AddRef(ipInterface);
          }

          InterfaceItem tmpItem;
          if ((objI = SearchObject<I>(ipInterface, out tmpItem)) != null) {
            // A cache hit counts one more hand-out of the same wrapper, and the finalizer later
            // releases once per counted hand-out.
            tmpItem.m_nRefCount++;
          }
          else {
            List<InterfaceItem> lstInterfaces;
            // lstInterfaces is null when the pointer is new, and CreateObject then starts a fresh
            // list.
            m_dicInterface2Object.TryGetValue(ipInterface, out lstInterfaces);
            objI = CreateObject<I>(ipInterface, typeof(I), lstInterfaces);
          }
        }
      }
      if (objI != null) {
        return objI;
      }
      return null;
    }
    #endregion

    #region internal data...
    /// <summary>
    /// Because the field is static in a generic class, each closed ComObject&lt;T&gt; type has its
    /// own logger, and all of them are named after ComObjectRoot.
    /// </summary>
    private static ILog log = LogManager.GetLogger(typeof(ComObjectRoot));
    #endregion
  }
}
