/*
 * Exposes a Java reconnection helper to .NET so an app can tune delays, start or stop
 * reconnecting, and receive reconnect and error notifications. Each managed property and method
 * forwards through JNI to the Java member of the same name, using IDs cached in the shared
 * _members table. Static n_* callbacks route calls made from Java back into the managed virtuals,
 * so overrides in managed subclasses are honoured. The constructor creates one Java peer from a
 * device and an Android context, and every later call acts on that peer. The Error and Reconnect
 * events wrap the listener properties: the first handler installs an implementor object as the
 * Java listener, and removing the last handler clears it again.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Reconnection {

	// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.Reconnection']/class[@name='ReconnectionHelper']"
	[global::Android.Runtime.Register ("ch/alrinor/sdk/Reconnection/ReconnectionHelper", DoNotGenerateAcw=true)]
	public class ReconnectionHelper : Java.Lang.Object, CH.Alrinor.Sdk.Devices.Device.IConnectionListener, CH.Alrinor.Sdk.Devices.DeviceManager.IFoundAvailableDeviceListener, CH.Alrinor.Sdk.Listeners.IErrorListener {
		/// <summary>
		/// Reads and writes the Java instance field bleConnectDelay directly rather than through a
		/// Java getter or setter, so the value is stored exactly as given. The shown code applies
		/// no range check.
		/// </summary>
		[Register ("bleConnectDelay")]
		public int BleConnectDelay {
			get {
				// The id pairs the Java field name with the JNI type code I (int). If either part
				// stops matching the Java declaration, the field lookup fails at run time.
				const string __id = "bleConnectDelay.I";
				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			} set {
				const string __id = "bleConnectDelay.I";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		[Register ("bleInitialDelay")]
		public int BleInitialDelay {
			get {
				const string __id = "bleInitialDelay.I";
				var __v = _members.InstanceFields.GetInt32Value (__id, this);
				return __v;
			} set {
				const string __id = "bleInitialDelay.I";
				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// JNI handle of the Java class, taken from the shared member table. It serves as
		/// ThresholdClass for this type.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Together with ThresholdType, this tells the base object where the binding boundary lies.
		/// When the runtime type is a managed subclass, calls are dispatched non-virtually to the
		/// Java implementation, so an override that calls base does not loop back into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// One table per class that caches the JNI class reference and the field and method IDs,
		/// keyed by the __id strings. Every member of this class resolves through it, so an __id
		/// must exactly match the Java name and signature.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("ch/alrinor/sdk/Reconnection/ReconnectionHelper", typeof (ReconnectionHelper));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists. The transfer argument
		/// says whether this wrapper takes over the incoming reference or leaves it with the
		/// caller.
		/// </summary>
		protected ReconnectionHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.Reconnection']/class[@name='ReconnectionHelper']/constructor[@name='ReconnectionHelper' and count(parameter)=2 and parameter[1][@type='ch.alrinor.sdk.Devices.Device'] and parameter[2][@type='android.content.Context']]"
		[Register (".ctor", "(Lch/alrinor/sdk/Devices/Device;Landroid/content/Context;)V", "")]
		public unsafe ReconnectionHelper (CH.Alrinor.Sdk.Devices.Device p0, global::Android.Content.Context p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the Java constructor: a Device and a Context, returning void.
			const string __id = "(Lch/alrinor/sdk/Devices/Device;Landroid/content/Context;)V";

			// A handle is already set when the runtime is activating this object for an existing
			// Java instance. Creating a second Java object here would orphan the first.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				var __args = stackalloc JniArgumentValue [2];
				// A null Device is passed as IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// StartCreateInstance uses the runtime type, so a managed subclass gets its own
				// Java class. SetHandle then takes over the returned local reference.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same __id and __args as StartCreateInstance, so
				// the two calls must stay in this order with identical arguments.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps both wrappers reachable until the JNI calls return; otherwise finalization
				// could release the handles copied into __args while Java is still using them.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed callback. It is created once and held in a
		/// static field so it is not collected while native code holds a pointer to it.
		/// </summary>
		static Delegate cb_getErrorListener;

		/// <summary>
		/// Connector named in the Register attribute of the getter. The runtime calls it when
		/// registering native methods for a managed subclass.
		/// </summary>
		static Delegate GetGetErrorListenerHandler ()
		{
			if (cb_getErrorListener == null)
				cb_getErrorListener = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetErrorListener);
			return cb_getErrorListener;
		}

		/// <summary>
		/// Finds the managed wrapper for the Java this and returns its ErrorListener as a new local
		/// reference, so Java sees whatever a managed override returns.
		/// </summary>
		static IntPtr n_GetErrorListener (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Reconnection.ReconnectionHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ErrorListener);
		}

		static Delegate cb_setErrorListener_Lch_alrinor_sdk_Listeners_ErrorListener_;

		static Delegate GetSetErrorListener_Lch_alrinor_sdk_Listeners_ErrorListener_Handler ()
		{
			if (cb_setErrorListener_Lch_alrinor_sdk_Listeners_ErrorListener_ == null)
				cb_setErrorListener_Lch_alrinor_sdk_Listeners_ErrorListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetErrorListener_Lch_alrinor_sdk_Listeners_ErrorListener_);
			return cb_setErrorListener_Lch_alrinor_sdk_Listeners_ErrorListener_;
		}

		static void n_SetErrorListener_Lch_alrinor_sdk_Listeners_ErrorListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Reconnection.ReconnectionHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer is used because the incoming reference belongs to the JNI caller and
			// must not be released by the wrapper.
			var p0 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Listeners.IErrorListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ErrorListener = p0;
		}

		/// <summary>
		/// The getter calls Java getErrorListener and wraps the result with TransferLocalRef; a
		/// null handle comes back as null. The setter passes the listener's handle, and null clears
		/// the listener. This property and the Error event share the same Java slot, so use one or
		/// the other.
		/// </summary>
		public virtual unsafe CH.Alrinor.Sdk.Listeners.IErrorListener ErrorListener {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Reconnection']/class[@name='ReconnectionHelper']/method[@name='getErrorListener' and count(parameter)=0]"
			[Register ("getErrorListener", "()Lch/alrinor/sdk/Listeners/ErrorListener;", "GetGetErrorListenerHandler")]
			get {
				const string __id = "getErrorListener.()Lch/alrinor/sdk/Listeners/ErrorListener;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Listeners.IErrorListener>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Reconnection']/class[@name='ReconnectionHelper']/method[@name='setErrorListener' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.Listeners.ErrorListener']]"
			[Register ("setErrorListener", "(Lch/alrinor/sdk/Listeners/ErrorListener;)V", "GetSetErrorListener_Lch_alrinor_sdk_Listeners_ErrorListener_Handler")]
			set {
				const string __id = "setErrorListener.(Lch/alrinor/sdk/Listeners/ErrorListener;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					// The cast requires every IErrorListener passed here to derive from
					// Java.Lang.Object; any other implementation throws InvalidCastException
					// before the call is made.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the listener wrapper alive until the Java setter has returned.
					GC.KeepAlive (value);
				}
			}
		}

		static Delegate cb_isReconnectingActive;

		static Delegate GetIsReconnectingActiveHandler ()
		{
			if (cb_isReconnectingActive == null)
				cb_isReconnectingActive = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsReconnectingActive);
			return cb_isReconnectingActive;
		}

		/// <summary>
		/// Lets Java query the managed property, so a subclass override of IsReconnectingActive is
		/// what Java observes.
		/// </summary>
		static bool n_IsReconnectingActive (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Reconnection.ReconnectionHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsReconnectingActive;
		}

		/// <summary>
		/// Asks Java on every read, with no managed caching, so the value always reflects the
		/// current Java state.
		/// </summary>
		public virtual unsafe bool IsReconnectingActive {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Reconnection']/class[@name='ReconnectionHelper']/method[@name='isReconnectingActive' and count(parameter)=0]"
			[Register ("isReconnectingActive", "()Z", "GetIsReconnectingActiveHandler")]
			get {
				const string __id = "isReconnectingActive.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getReconnectListener;

		static Delegate GetGetReconnectListenerHandler ()
		{
			if (cb_getReconnectListener == null)
				cb_getReconnectListener = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetReconnectListener);
			return cb_getReconnectListener;
		}

		static IntPtr n_GetReconnectListener (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Reconnection.ReconnectionHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed ReconnectListener to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.ReconnectListener);
		}

		static Delegate cb_setReconnectListener_Lch_alrinor_sdk_Reconnection_ReconnectionHelper_ReconnectListener_;

		static Delegate GetSetReconnectListener_Lch_alrinor_sdk_Reconnection_ReconnectionHelper_ReconnectListener_Handler ()
		{
			if (cb_setReconnectListener_Lch_alrinor_sdk_Reconnection_ReconnectionHelper_ReconnectListener_ == null)
				cb_setReconnectListener_Lch_alrinor_sdk_Reconnection_ReconnectionHelper_ReconnectListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetReconnectListener_Lch_alrinor_sdk_Reconnection_ReconnectionHelper_ReconnectListener_);
			return cb_setReconnectListener_Lch_alrinor_sdk_Reconnection_ReconnectionHelper_ReconnectListener_;
		}

		static void n_SetReconnectListener_Lch_alrinor_sdk_Reconnection_ReconnectionHelper_ReconnectListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Reconnection.ReconnectionHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Reconnection.ReconnectionHelper.IReconnectListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ReconnectListener = p0;
		}

		/// <summary>
		/// Works like ErrorListener, but for reconnect notifications. It shares its Java slot with
		/// the Reconnect event, so assigning it directly replaces the implementor that the event
		/// installed.
		/// </summary>
		public virtual unsafe CH.Alrinor.Sdk.Reconnection.ReconnectionHelper.IReconnectListener ReconnectListener {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Reconnection']/class[@name='ReconnectionHelper']/method[@name='getReconnectListener' and count(parameter)=0]"
			[Register ("getReconnectListener", "()Lch/alrinor/sdk/Reconnection/ReconnectionHelper$ReconnectListener;", "GetGetReconnectListenerHandler")]
			get {
				const string __id = "getReconnectListener.()Lch/alrinor/sdk/Reconnection/ReconnectionHelper$ReconnectListener;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Reconnection.ReconnectionHelper.IReconnectListener>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Reconnection']/class[@name='ReconnectionHelper']/method[@name='setReconnectListener' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.Reconnection.ReconnectionHelper.ReconnectListener']]"
			[Register ("setReconnectListener", "(Lch/alrinor/sdk/Reconnection/ReconnectionHelper$ReconnectListener;)V", "GetSetReconnectListener_Lch_alrinor_sdk_Reconnection_ReconnectionHelper_ReconnectListener_Handler")]
			set {
				const string __id = "setReconnectListener.(Lch/alrinor/sdk/Reconnection/ReconnectionHelper$ReconnectListener;)V";
				try {
					var __args = stackalloc JniArgumentValue [1];
					// A null value clears the listener. A non-null value must derive from
					// Java.Lang.Object, or the cast throws.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		static Delegate cb_onAvailableDeviceFound_Lch_alrinor_sdk_Devices_Device_;
		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Reconnection']/class[@name='ReconnectionHelper']/method[@name='onAvailableDeviceFound' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.Devices.Device']]"
		[Register ("onAvailableDeviceFound", "(Lch/alrinor/sdk/Devices/Device;)V", "GetOnAvailableDeviceFound_Lch_alrinor_sdk_Devices_Device_Handler")]
		public virtual unsafe void OnAvailableDeviceFound (CH.Alrinor.Sdk.Devices.Device p0)
		{
			const string __id = "onAvailableDeviceFound.(Lch/alrinor/sdk/Devices/Device;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetOnAvailableDeviceFound_Lch_alrinor_sdk_Devices_Device_Handler ()
		{
			if (cb_onAvailableDeviceFound_Lch_alrinor_sdk_Devices_Device_ == null)
				cb_onAvailableDeviceFound_Lch_alrinor_sdk_Devices_Device_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAvailableDeviceFound_Lch_alrinor_sdk_Devices_Device_);
			return cb_onAvailableDeviceFound_Lch_alrinor_sdk_Devices_Device_;
		}

		static void n_OnAvailableDeviceFound_Lch_alrinor_sdk_Devices_Device_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Reconnection.ReconnectionHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.Device> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Java entry point: wraps both references without taking ownership and calls the
			// managed virtual, so overrides run.
			__this.OnAvailableDeviceFound (p0);
		}

		static Delegate cb_onConnectionStateChanged_Lch_alrinor_sdk_Devices_Device_Lch_alrinor_sdk_Devices_Device_ConnectionState_;
		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Reconnection']/class[@name='ReconnectionHelper']/method[@name='onConnectionStateChanged' and count(parameter)=2 and parameter[1][@type='ch.alrinor.sdk.Devices.Device'] and parameter[2][@type='ch.alrinor.sdk.Devices.Device.ConnectionState']]"
		[Register ("onConnectionStateChanged", "(Lch/alrinor/sdk/Devices/Device;Lch/alrinor/sdk/Devices/Device$ConnectionState;)V", "GetOnConnectionStateChanged_Lch_alrinor_sdk_Devices_Device_Lch_alrinor_sdk_Devices_Device_ConnectionState_Handler")]
		public virtual unsafe void OnConnectionStateChanged (CH.Alrinor.Sdk.Devices.Device p0, CH.Alrinor.Sdk.Devices.Device.ConnectionState p1)
		{
			const string __id = "onConnectionStateChanged.(Lch/alrinor/sdk/Devices/Device;Lch/alrinor/sdk/Devices/Device$ConnectionState;)V";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				// ConnectionState is itself a Java object, so its handle is obtained through the
				// Java.Lang.Object cast, and null becomes Java null.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		static Delegate GetOnConnectionStateChanged_Lch_alrinor_sdk_Devices_Device_Lch_alrinor_sdk_Devices_Device_ConnectionState_Handler ()
		{
			if (cb_onConnectionStateChanged_Lch_alrinor_sdk_Devices_Device_Lch_alrinor_sdk_Devices_Device_ConnectionState_ == null)
				cb_onConnectionStateChanged_Lch_alrinor_sdk_Devices_Device_Lch_alrinor_sdk_Devices_Device_ConnectionState_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnConnectionStateChanged_Lch_alrinor_sdk_Devices_Device_Lch_alrinor_sdk_Devices_Device_ConnectionState_);
			return cb_onConnectionStateChanged_Lch_alrinor_sdk_Devices_Device_Lch_alrinor_sdk_Devices_Device_ConnectionState_;
		}

		static void n_OnConnectionStateChanged_Lch_alrinor_sdk_Devices_Device_Lch_alrinor_sdk_Devices_Device_ConnectionState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Reconnection.ReconnectionHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.Device> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.Device.ConnectionState> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnConnectionStateChanged (p0, p1);
		}

		static Delegate cb_onError_Lch_alrinor_sdk_ErrorHandling_ErrorObject_Lch_alrinor_sdk_Devices_Device_;
		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Reconnection']/class[@name='ReconnectionHelper']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='ch.alrinor.sdk.ErrorHandling.ErrorObject'] and parameter[2][@type='ch.alrinor.sdk.Devices.Device']]"
		[Register ("onError", "(Lch/alrinor/sdk/ErrorHandling/ErrorObject;Lch/alrinor/sdk/Devices/Device;)V", "GetOnError_Lch_alrinor_sdk_ErrorHandling_ErrorObject_Lch_alrinor_sdk_Devices_Device_Handler")]
		public virtual unsafe void OnError (CH.Alrinor.Sdk.ErrorHandling.ErrorObject p0, CH.Alrinor.Sdk.Devices.Device p1)
		{
			const string __id = "onError.(Lch/alrinor/sdk/ErrorHandling/ErrorObject;Lch/alrinor/sdk/Devices/Device;)V";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : p1.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		static Delegate GetOnError_Lch_alrinor_sdk_ErrorHandling_ErrorObject_Lch_alrinor_sdk_Devices_Device_Handler ()
		{
			if (cb_onError_Lch_alrinor_sdk_ErrorHandling_ErrorObject_Lch_alrinor_sdk_Devices_Device_ == null)
				cb_onError_Lch_alrinor_sdk_ErrorHandling_ErrorObject_Lch_alrinor_sdk_Devices_Device_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnError_Lch_alrinor_sdk_ErrorHandling_ErrorObject_Lch_alrinor_sdk_Devices_Device_);
			return cb_onError_Lch_alrinor_sdk_ErrorHandling_ErrorObject_Lch_alrinor_sdk_Devices_Device_;
		}

		static void n_OnError_Lch_alrinor_sdk_ErrorHandling_ErrorObject_Lch_alrinor_sdk_Devices_Device_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Reconnection.ReconnectionHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.ErrorHandling.ErrorObject> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.Device> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0, p1);
		}

		static Delegate cb_setDeviceManager;
		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Reconnection']/class[@name='ReconnectionHelper']/method[@name='setDeviceManager' and count(parameter)=0]"
		[Register ("setDeviceManager", "()V", "GetSetDeviceManagerHandler")]
		public virtual unsafe void SetDeviceManager ()
		{
			const string __id = "setDeviceManager.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate GetSetDeviceManagerHandler ()
		{
			if (cb_setDeviceManager == null)
				cb_setDeviceManager = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetDeviceManager);
			return cb_setDeviceManager;
		}

		static void n_SetDeviceManager (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Reconnection.ReconnectionHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDeviceManager ();
		}

		static Delegate cb_startReconnecting;
		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Reconnection']/class[@name='ReconnectionHelper']/method[@name='startReconnecting' and count(parameter)=0]"
		[Register ("startReconnecting", "()V", "GetStartReconnectingHandler")]
		public virtual unsafe void StartReconnecting ()
		{
			const string __id = "startReconnecting.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate GetStartReconnectingHandler ()
		{
			if (cb_startReconnecting == null)
				cb_startReconnecting = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartReconnecting);
			return cb_startReconnecting;
		}

		static void n_StartReconnecting (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Reconnection.ReconnectionHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartReconnecting ();
		}

		static Delegate cb_stopReconnecting;
		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Reconnection']/class[@name='ReconnectionHelper']/method[@name='stopReconnecting' and count(parameter)=0]"
		[Register ("stopReconnecting", "()V", "GetStopReconnectingHandler")]
		public virtual unsafe void StopReconnecting ()
		{
			const string __id = "stopReconnecting.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate GetStopReconnectingHandler ()
		{
			if (cb_stopReconnecting == null)
				cb_stopReconnecting = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopReconnecting);
			return cb_stopReconnecting;
		}

		static void n_StopReconnecting (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Reconnection.ReconnectionHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopReconnecting ();
		}

		/// <summary>
		/// Weak reference to the error implementor that the Error event installed. The Java
		/// listener slot keeps that implementor alive; this reference only finds it again for
		/// adding and removing handlers. Once it no longer points at a live implementor, the next
		/// added handler creates a fresh one.
		/// </summary>
		WeakReference weak_implementor___SetErrorListener;

		public event global::System.EventHandler<CH.Alrinor.Sdk.Listeners.ErrorEventArgs> Error {
			add {
				// If no live implementor is found, one is created through
				// __CreateIErrorListenerImplementor and assigned to ErrorListener. The handler is
				// then chained onto its delegate, so several subscribers share one Java listener.
				global::Java.Interop.EventHelper.AddEventHandler<CH.Alrinor.Sdk.Listeners.IErrorListener, CH.Alrinor.Sdk.Listeners.IErrorListenerImplementor>(
						ref weak_implementor___SetErrorListener,
						__CreateIErrorListenerImplementor,
						__v => ErrorListener = __v,
						__h => __h.Handler += value);
			}
			remove {
				// Removes the handler from the implementor. When __IsEmpty reports no handlers
				// left, ErrorListener is set to null, and the helper disposes the implementor and
				// drops the weak reference.
				global::Java.Interop.EventHelper.RemoveEventHandler<CH.Alrinor.Sdk.Listeners.IErrorListener, CH.Alrinor.Sdk.Listeners.IErrorListenerImplementor>(
						ref weak_implementor___SetErrorListener,
						CH.Alrinor.Sdk.Listeners.IErrorListenerImplementor.__IsEmpty,
						__v => ErrorListener = null,
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Passes this helper in, so handlers of the Error event receive the ReconnectionHelper as
		/// the sender.
		/// </summary>
		CH.Alrinor.Sdk.Listeners.IErrorListenerImplementor __CreateIErrorListenerImplementor ()
		{
			return new CH.Alrinor.Sdk.Listeners.IErrorListenerImplementor (this);
		}

		/// <summary>
		/// Weak reference to the reconnect implementor, handled in the same way as the error one.
		/// </summary>
		WeakReference weak_implementor___SetReconnectListener;

		public event global::System.EventHandler<ReconnectEventArgs> Reconnect {
			add {
				// The first subscriber creates an IReconnectListenerImplementor and sets it as
				// ReconnectListener; later subscribers only add to its Handler.
				global::Java.Interop.EventHelper.AddEventHandler<ReconnectionHelper.IReconnectListener, ReconnectionHelper.IReconnectListenerImplementor>(
						ref weak_implementor___SetReconnectListener,
						__CreateIReconnectListenerImplementor,
						__v => ReconnectListener = __v,
						__h => __h.Handler += value);
			}
			remove {
				// After the last handler is removed, ReconnectListener is cleared, so Java no
				// longer holds a listener for this helper.
				global::Java.Interop.EventHelper.RemoveEventHandler<ReconnectionHelper.IReconnectListener, ReconnectionHelper.IReconnectListenerImplementor>(
						ref weak_implementor___SetReconnectListener,
						ReconnectionHelper.IReconnectListenerImplementor.__IsEmpty,
						__v => ReconnectListener = null,
						__h => __h.Handler -= value);
			}
		}

		ReconnectionHelper.IReconnectListenerImplementor __CreateIReconnectListenerImplementor ()
		{
			// The sender stored here is this helper, so it becomes the sender argument of every
			// Reconnect handler.
			return new ReconnectionHelper.IReconnectListenerImplementor (this);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='ch.alrinor.sdk.Reconnection']/class[@name='ReconnectionHelper']/interface[@name='ReconnectListener']"
		[Register ("ch/alrinor/sdk/Reconnection/ReconnectionHelper$ReconnectListener", "", "CH.Alrinor.Sdk.Reconnection.ReconnectionHelper/IReconnectListenerInvoker")]
		public interface IReconnectListener : IJavaObject, IJavaPeerable {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Reconnection']/class[@name='ReconnectionHelper']/interface[@name='ReconnectListener']/method[@name='onReconnect' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.Devices.Device']]"
			[Register ("onReconnect", "(Lch/alrinor/sdk/Devices/Device;)V", "GetOnReconnect_Lch_alrinor_sdk_Devices_Device_Handler:CH.Alrinor.Sdk.Reconnection.ReconnectionHelper/IReconnectListenerInvoker, ALRINOR.Renvirio.DistoDevices")]
			void OnReconnect (CH.Alrinor.Sdk.Devices.Device p0);

		}

		/// <summary>
		/// Wraps a Java object that implements ReconnectListener but has no managed implementation,
		/// so managed code can call OnReconnect on it through JNI.
		/// </summary>
		[global::Android.Runtime.Register ("ch/alrinor/sdk/Reconnection/ReconnectionHelper$ReconnectListener", DoNotGenerateAcw=true)]
		internal class IReconnectListenerInvoker : global::Java.Lang.Object, IReconnectListener {

			static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Reconnection/ReconnectionHelper$ReconnectListener", typeof (IReconnectListenerInvoker));

			/// <summary>
			/// The interface class, used only by Validate to check incoming handles.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Here class_ref means the invoker's own instance field, holding the concrete
				// class of the wrapped object, not the static class_ref of the outer helper.
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Returns the existing managed peer for the handle if one is registered, and otherwise
			/// a new wrapper.
			/// </summary>
			public static IReconnectListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Reconnection.ReconnectionHelper.IReconnectListener> (handle, transfer);
			}

			/// <summary>
			/// Global reference to the concrete Java class of the wrapped object. This invoker owns
			/// it and releases it in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Runs before the base constructor takes the handle. A handle whose object does not
			/// implement ReconnectListener throws InvalidCastException, naming the object's actual
			/// class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "ch.alrinor.sdk.Reconnection.ReconnectionHelper.ReconnectListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The field is zeroed after deletion, so a second Dispose does not delete the same
				// global reference twice.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IReconnectListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is valid only in the current JNI
				// frame. It is promoted to a global reference so later calls can use it, and the
				// local one is deleted so local references do not pile up.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onReconnect_Lch_alrinor_sdk_Devices_Device_;
#pragma warning disable 0169
			static Delegate GetOnReconnect_Lch_alrinor_sdk_Devices_Device_Handler ()
			{
				if (cb_onReconnect_Lch_alrinor_sdk_Devices_Device_ == null)
					cb_onReconnect_Lch_alrinor_sdk_Devices_Device_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnReconnect_Lch_alrinor_sdk_Devices_Device_);
				return cb_onReconnect_Lch_alrinor_sdk_Devices_Device_;
			}

			/// <summary>
			/// Java entry point for onReconnect on a managed implementation. It resolves the
			/// managed listener for the Java this and calls its OnReconnect with the wrapped
			/// device.
			/// </summary>
			static void n_OnReconnect_Lch_alrinor_sdk_Devices_Device_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Reconnection.ReconnectionHelper.IReconnectListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var p0 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.Device> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnReconnect (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID looked up once per invoker on the object's concrete class at the first
			/// call, then reused.
			/// </summary>
			IntPtr id_onReconnect_Lch_alrinor_sdk_Devices_Device_;
			public unsafe void OnReconnect (CH.Alrinor.Sdk.Devices.Device p0)
			{
				if (id_onReconnect_Lch_alrinor_sdk_Devices_Device_ == IntPtr.Zero)
					id_onReconnect_Lch_alrinor_sdk_Devices_Device_ = JNIEnv.GetMethodID (class_ref, "onReconnect", "(Lch/alrinor/sdk/Devices/Device;)V");
				JValue* __args = stackalloc JValue [1];
				// The device is passed as a JValue built from its wrapper.
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod  (Handle, id_onReconnect_Lch_alrinor_sdk_Devices_Device_, __args);
			}

		}

		/// <summary>
		/// Carries the device handed to OnReconnect to Reconnect event handlers. P0 is read-only
		/// and holds exactly what the listener received.
		/// </summary>
		public class ReconnectEventArgs : global::System.EventArgs {

			public ReconnectEventArgs (CH.Alrinor.Sdk.Devices.Device p0)
			{
				this.p0 = p0;
			}

			CH.Alrinor.Sdk.Devices.Device p0;
			public CH.Alrinor.Sdk.Devices.Device P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Backed by the Java class registered under this name, whose onReconnect calls into this
		/// object. An instance is what the Reconnect event installs as the Java listener.
		/// </summary>
		[global::Android.Runtime.Register ("mono/ch/alrinor/sdk/Reconnection/ReconnectionHelper_ReconnectListenerImplementor")]
		internal sealed class IReconnectListenerImplementor : global::Java.Lang.Object, IReconnectListener {

			/// <summary>
			/// Stored at construction and passed unchanged as the sender of every handler call.
			/// </summary>
			object sender;

			public IReconnectListenerImplementor (object sender) : base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/ch/alrinor/sdk/Reconnection/ReconnectionHelper_ReconnectListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Completes the Java constructor only after the base class has taken ownership of
				// the local reference created by StartCreateInstance.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0649
			/// <summary>
			/// Multicast delegate that the Reconnect event adds to and removes from. Null means
			/// there are no subscribers.
			/// </summary>
			public EventHandler<ReconnectEventArgs> Handler;
#pragma warning restore 0649

			public void OnReconnect (CH.Alrinor.Sdk.Devices.Device p0)
			{
				// Copying to a local means a handler removed on another thread between the check
				// and the call cannot turn the delegate into null.
				var __h = Handler;
				// With no handlers, the notification is dropped without error.
				if (__h != null)
					__h (sender, new ReconnectEventArgs (p0));
			}

			/// <summary>
			/// Used by the event's remove path: true once the last handler is gone, which makes the
			/// helper clear its listener and dispose this implementor.
			/// </summary>
			internal static bool __IsEmpty (IReconnectListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
	}
}
