/*
 * Binds the abstract Java class ch/alrinor/sdk/Devices/Device, the base of BleDevice and YetiDevice
 * (DeviceInvoker wraps instances of Java subclasses). Written from its callers in the SDK bindings and
 * the laser meter driver (DistoLaserRangefinderDevice, DistoLaserRangefinderDeviceDriver): the
 * identity getters, the listeners, connection state and the abstract operations the subclasses
 * override; the ReceiveData event sets a ReceivedDataListener implementor.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Devices {
	/// <summary>
	/// Abstract base for device bindings; Java hands back instances of its concrete subclasses, and
	/// every call below dispatches to their Java code.
	/// </summary>
	[global::Android.Runtime.Register ("ch/alrinor/sdk/Devices/Device", DoNotGenerateAcw=true)]
	public abstract class Device : global::Java.Lang.Object {
		/// <summary>
		/// Shared JNI lookup cache for Device; each getter, setter and method below resolves its
		/// Java method through it using the "name.signature" key in its __id.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Devices/Device", typeof (Device));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java device object when the SDK returns one, for example from
		/// DeviceManager.ConnectedDevices or a listener callback.
		/// </summary>
		protected Device (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe Device () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// Skipped when a Java-side construction has already bound a handle to this peer;
			// creating another Java object would leave it without a peer.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The local reference from StartCreateInstance is handed to the peer before
			// FinishCreateInstance runs, so the Java constructor completes on a handle that is
			// already bound.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
		/// <summary>
		/// Binds the Java nested enum Device$ConnectionState; sealed with only an internal wrapping
		/// constructor, so C# code cannot add values and only reads the three Java constants.
		/// </summary>
		[global::Android.Runtime.Register ("ch/alrinor/sdk/Devices/Device$ConnectionState", DoNotGenerateAcw=true)]
		public sealed class ConnectionState : global::Java.Lang.Enum {
			static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Devices/Device$ConnectionState", typeof (ConnectionState));

			/// <summary>
			/// new hides Device.class_ref, so inside this nested type class_ref names the enum's
			/// own Java class.
			/// </summary>
			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal ConnectionState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register ("Connected")]
			public static global::CH.Alrinor.Sdk.Devices.Device.ConnectionState Connected {
				get {
					// Each read performs a fresh JNI static-field read keyed by the field name
					// plus its type signature, then wraps the Java constant as a ConnectionState.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.Device.ConnectionState> (_members.StaticFields.GetObjectValue ("Connected.Lch/alrinor/sdk/Devices/Device$ConnectionState;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("Connecting")]
			public static global::CH.Alrinor.Sdk.Devices.Device.ConnectionState Connecting {
				get {
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.Device.ConnectionState> (_members.StaticFields.GetObjectValue ("Connecting.Lch/alrinor/sdk/Devices/Device$ConnectionState;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("Disconnected")]
			public static global::CH.Alrinor.Sdk.Devices.Device.ConnectionState Disconnected {
				get {
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.Device.ConnectionState> (_members.StaticFields.GetObjectValue ("Disconnected.Lch/alrinor/sdk/Devices/Device$ConnectionState;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		/// <summary>
		/// Java callback interface; a C# implementor receives the device whose state changed and
		/// its new ConnectionState.
		/// </summary>
		[Register ("ch/alrinor/sdk/Devices/Device$ConnectionListener", "", "")]
		public interface IConnectionListener : IJavaObject, IJavaPeerable {
			[Register ("onConnectionStateChanged", "(Lch/alrinor/sdk/Devices/Device;Lch/alrinor/sdk/Devices/Device$ConnectionState;)V", "")]
			void OnConnectionStateChanged (global::CH.Alrinor.Sdk.Devices.Device p0, global::CH.Alrinor.Sdk.Devices.Device.ConnectionState p1);
		}

		public virtual unsafe string DeviceID {
			[Register ("getDeviceID", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getDeviceID.()Ljava/lang/String;";
				// The Java String is converted to a C# string and its local reference released; a
				// Java null comes back as null.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe string DeviceName {
			[Register ("getDeviceName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getDeviceName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe string ModelName {
			[Register ("getModelName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getModelName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Types$DeviceType in the signature is a Java nested type, bound in C# as
		/// CH.Alrinor.Sdk.Types.DeviceType.
		/// </summary>
		public virtual unsafe global::CH.Alrinor.Sdk.Types.DeviceType DeviceType {
			[Register ("getDeviceType", "()Lch/alrinor/sdk/Types$DeviceType;", "")]
			get {
				const string __id = "getDeviceType.()Lch/alrinor/sdk/Types$DeviceType;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.DeviceType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Get and set map to separate Java methods; the getter wraps whatever listener Java
		/// currently holds, null if none.
		/// </summary>
		public virtual unsafe global::CH.Alrinor.Sdk.Listeners.IErrorListener ErrorListener {
			[Register ("getErrorListener", "()Lch/alrinor/sdk/Listeners/ErrorListener;", "")]
			get {
				const string __id = "getErrorListener.()Lch/alrinor/sdk/Listeners/ErrorListener;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Listeners.IErrorListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setErrorListener", "(Lch/alrinor/sdk/Listeners/ErrorListener;)V", "")]
			set {
				const string __id = "setErrorListener.(Lch/alrinor/sdk/Listeners/ErrorListener;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null listener is sent to Java as a null reference; otherwise the peer's
					// Java handle is passed.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the listener reachable until the JNI call has returned, so its Java
					// handle cannot be released during the call.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Set this to receive OnConnectionStateChanged; there is no C# event for it, so an
		/// IConnectionListener object must be assigned directly.
		/// </summary>
		public virtual unsafe global::CH.Alrinor.Sdk.Devices.Device.IConnectionListener ConnectionListener {
			[Register ("getConnectionListener", "()Lch/alrinor/sdk/Devices/Device$ConnectionListener;", "")]
			get {
				const string __id = "getConnectionListener.()Lch/alrinor/sdk/Devices/Device$ConnectionListener;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.Device.IConnectionListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setConnectionListener", "(Lch/alrinor/sdk/Devices/Device$ConnectionListener;)V", "")]
			set {
				const string __id = "setConnectionListener.(Lch/alrinor/sdk/Devices/Device$ConnectionListener;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Shares its Java slot with the ReceiveData event: assigning this property replaces the
		/// implementor that carries the event's handlers, and removing the last handler sets it to
		/// null.
		/// </summary>
		public virtual unsafe global::CH.Alrinor.Sdk.Listeners.IReceivedDataListener ReceiveDataListener {
			[Register ("getReceiveDataListener", "()Lch/alrinor/sdk/Listeners/ReceivedDataListener;", "")]
			get {
				const string __id = "getReceiveDataListener.()Lch/alrinor/sdk/Listeners/ReceivedDataListener;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Listeners.IReceivedDataListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setReceiveDataListener", "(Lch/alrinor/sdk/Listeners/ReceivedDataListener;)V", "")]
			set {
				const string __id = "setReceiveDataListener.(Lch/alrinor/sdk/Listeners/ReceivedDataListener;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// A method rather than a property; returns the Java enum constant wrapped as
		/// ConnectionState, or null when Java returns null.
		/// </summary>
		[Register ("getConnectionState", "()Lch/alrinor/sdk/Devices/Device$ConnectionState;", "")]
		public virtual unsafe global::CH.Alrinor.Sdk.Devices.Device.ConnectionState GetConnectionState ()
		{
			const string __id = "getConnectionState.()Lch/alrinor/sdk/Devices/Device$ConnectionState;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.Device.ConnectionState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Virtual and implemented in Java, unlike Connect, which each subclass must supply.
		/// </summary>
		[Register ("disconnect", "()V", "")]
		public virtual unsafe void Disconnect ()
		{
			const string __id = "disconnect.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Abstract getter with JNI signature ()Z: a Java boolean exposed as a read-only bool.
		/// </summary>
		public abstract bool ModelValue {
			[Register ("getModelValue", "()Z", "")] get;
		}

		/// <summary>
		/// Protected hook for subclasses; it has no arguments and no result, so any connection
		/// manager it sets up stays on the Java side.
		/// </summary>
		[Register ("assignConnectionManager", "()V", "")]
		protected abstract void AssignConnectionManager ();

		[Register ("connect", "()V", "")]
		public abstract void Connect ();

		/// <summary>
		/// Returns the Java String[] from the subclass as a C# string array.
		/// </summary>
		[Register ("getAvailableCommands", "()[Ljava/lang/String;", "")]
		public abstract string[] GetAvailableCommands ();

		/// <summary>
		/// Receives the BaseConnectionManager as its only argument, so implementations can use that
		/// manager's operations.
		/// </summary>
		[Register ("onConnected", "(Lch/alrinor/sdk/connection/BaseConnectionManager;)V", "")]
		public abstract void OnConnected (global::CH.Alrinor.Sdk.Connection.BaseConnectionManager p0);

		[Register ("registerReceivers", "()V", "")]
		public abstract void RegisterReceivers ();

		/// <summary>
		/// The three SendCommand overloads are told apart by JNI signature: a Types$Commands value
		/// alone, that value with a java.util.List of strings, or a String with a long (J).
		/// </summary>
		[Register ("sendCommand", "(Lch/alrinor/sdk/Types$Commands;)Lch/alrinor/sdk/commands/response/Response;", "")]
		public abstract global::CH.Alrinor.Sdk.Commands.Response.Response SendCommand (global::CH.Alrinor.Sdk.Types.Commands p0);

		/// <summary>
		/// The IList&lt;string&gt; argument is marshalled to a java.util.List of Java Strings for
		/// the call.
		/// </summary>
		[Register ("sendCommand", "(Lch/alrinor/sdk/Types$Commands;Ljava/util/List;)Lch/alrinor/sdk/commands/response/Response;", "")]
		public abstract global::CH.Alrinor.Sdk.Commands.Response.Response SendCommand (global::CH.Alrinor.Sdk.Types.Commands p0, global::System.Collections.Generic.IList<string> p1);

		[Register ("sendCommand", "(Ljava/lang/String;J)Lch/alrinor/sdk/commands/response/Response;", "")]
		public abstract global::CH.Alrinor.Sdk.Commands.Response.Response SendCommand (string p0, long p1);

		/// <summary>
		/// Protected and parameterless, unlike BaseConnectionManager.SetConnectionParameters, which
		/// takes varargs.
		/// </summary>
		[Register ("setConnectionParameters", "()V", "")]
		protected abstract void SetConnectionParameters ();

		/// <summary>
		/// Weak, so this Device does not itself keep the implementor alive; while it is the
		/// registered Java listener, the Java side keeps it reachable.
		/// </summary>
		WeakReference weak_implementor_ReceiveDataListener;

		public event global::System.EventHandler<global::CH.Alrinor.Sdk.Listeners.ReceivedDataEventArgs> ReceiveData {
			add {
				// On the first handler EventHelper finds no live implementor, creates one with
				// this Device as sender, hands it to Java through ReceiveDataListener and stores
				// it; later handlers are only chained onto its Handler.
				global::Java.Interop.EventHelper.AddEventHandler<global::CH.Alrinor.Sdk.Listeners.IReceivedDataListener, global::CH.Alrinor.Sdk.Listeners.IReceivedDataListenerImplementor>(
						ref weak_implementor_ReceiveDataListener,
						() => new global::CH.Alrinor.Sdk.Listeners.IReceivedDataListenerImplementor (this),
						__v => ReceiveDataListener = __v,
						__h => __h.Handler += value);
			}
			remove {
				// Unhooks the handler; once __IsEmpty reports none left, the Java listener is set
				// to null so the implementor can be collected.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::CH.Alrinor.Sdk.Listeners.IReceivedDataListener, global::CH.Alrinor.Sdk.Listeners.IReceivedDataListenerImplementor>(
						ref weak_implementor_ReceiveDataListener,
						global::CH.Alrinor.Sdk.Listeners.IReceivedDataListenerImplementor.__IsEmpty,
						__v => ReceiveDataListener = null,
						__h => __h.Handler -= value);
			}
		}
	}
}
