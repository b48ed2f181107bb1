/*
 * Binds the Java class ch/alrinor/sdk/Devices/DeviceManager, the SDK's process-wide finder of
 * laser meters. Written from its callers in the SDK bindings and the laser meter driver
 * (DistoLaserRangefinderDevice, DistoLaserRangefinderDeviceDriver): GetInstance, the receivers, discovery,
 * the connected devices, the error listener and the FoundAvailableDevice event.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Devices {
	/// <summary>
	/// No public constructor is bound, so C# code gets an instance only through GetInstance.
	/// </summary>
	[global::Android.Runtime.Register ("ch/alrinor/sdk/Devices/DeviceManager", DoNotGenerateAcw=true)]
	public class DeviceManager : global::Java.Lang.Object {
		/// <summary>
		/// JNI lookup cache used by both the static factory and the instance methods of this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Devices/DeviceManager", typeof (DeviceManager));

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
		/// The runtime uses this to wrap the Java object that GetInstance returns.
		/// </summary>
		protected DeviceManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual unsafe global::System.Collections.Generic.IList<global::CH.Alrinor.Sdk.Devices.Device> ConnectedDevices {
			[Register ("getConnectedDevices", "()Ljava/util/List;", "")]
			get {
				const string __id = "getConnectedDevices.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Each read calls Java again and wraps the returned java.util.List as
				// IList<Device>, taking over its local reference.
				return global::Android.Runtime.JavaList<global::CH.Alrinor.Sdk.Devices.Device>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Static Java factory taking an Android Context; with no instance to call on, it goes
		/// through StaticMethods instead of InstanceMethods.
		/// </summary>
		[Register ("getInstance", "(Landroid/content/Context;)Lch/alrinor/sdk/Devices/DeviceManager;", "")]
		public static unsafe global::CH.Alrinor.Sdk.Devices.DeviceManager GetInstance (global::Android.Content.Context p0)
		{
			const string __id = "getInstance.(Landroid/content/Context;)Lch/alrinor/sdk/Devices/DeviceManager;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The result is wrapped as a DeviceManager peer; a Java null comes back as null.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.DeviceManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the Context peer reachable until the static call returns.
				global::System.GC.KeepAlive (p0);
			}
		}

		[Register ("registerReceivers", "(Landroid/content/Context;)V", "")]
		public virtual unsafe void RegisterReceivers (global::Android.Content.Context p0)
		{
			const string __id = "registerReceivers.(Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Context is passed to Java as a null reference.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Takes the Context as its single argument, like RegisterReceivers; results arrive through
		/// FoundAvailableDeviceListener rather than a return value.
		/// </summary>
		[Register ("findAvailableDevices", "(Landroid/content/Context;)V", "")]
		public virtual unsafe void FindAvailableDevices (global::Android.Content.Context p0)
		{
			const string __id = "findAvailableDevices.(Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Takes no Context, unlike RegisterReceivers.
		/// </summary>
		[Register ("unregisterReceivers", "()V", "")]
		public virtual unsafe void UnregisterReceivers ()
		{
			const string __id = "unregisterReceivers.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Parameterless counterpart to FindAvailableDevices.
		/// </summary>
		[Register ("stopFindingDevices", "()V", "")]
		public virtual unsafe void StopFindingDevices ()
		{
			const string __id = "stopFindingDevices.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Same get/set pair as Device.ErrorListener, but set on the manager instead of on one
		/// device.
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
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the listener reachable until setErrorListener has returned.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Shares its Java slot with the FoundAvailableDevice event, so setting it directly
		/// replaces the event's implementor.
		/// </summary>
		public virtual unsafe global::CH.Alrinor.Sdk.Devices.DeviceManager.IFoundAvailableDeviceListener FoundAvailableDeviceListener {
			[Register ("getFoundAvailableDeviceListener", "()Lch/alrinor/sdk/Devices/DeviceManager$FoundAvailableDeviceListener;", "")]
			get {
				const string __id = "getFoundAvailableDeviceListener.()Lch/alrinor/sdk/Devices/DeviceManager$FoundAvailableDeviceListener;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.DeviceManager.IFoundAvailableDeviceListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setFoundAvailableDeviceListener", "(Lch/alrinor/sdk/Devices/DeviceManager$FoundAvailableDeviceListener;)V", "")]
			set {
				const string __id = "setFoundAvailableDeviceListener.(Lch/alrinor/sdk/Devices/DeviceManager$FoundAvailableDeviceListener;)V";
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
		/// Java's nested callback interface with one method, implemented in C# by
		/// IFoundAvailableDeviceListenerImplementor.
		/// </summary>
		[Register ("ch/alrinor/sdk/Devices/DeviceManager$FoundAvailableDeviceListener", "", "")]
		public interface IFoundAvailableDeviceListener : IJavaObject, IJavaPeerable {
			[Register ("onAvailableDeviceFound", "(Lch/alrinor/sdk/Devices/Device;)V", "")]
			void OnAvailableDeviceFound (global::CH.Alrinor.Sdk.Devices.Device p0);
		}

		/// <summary>
		/// Carries the found Device to event handlers as P0.
		/// </summary>
		public class FoundAvailableDeviceEventArgs : global::System.EventArgs {
			public FoundAvailableDeviceEventArgs (global::CH.Alrinor.Sdk.Devices.Device p0)
			{
				this.p0 = p0;
			}

			global::CH.Alrinor.Sdk.Devices.Device p0;
			public global::CH.Alrinor.Sdk.Devices.Device P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// The mono/ Java name gives a generated Java class that forwards onAvailableDeviceFound to
		/// this managed object.
		/// </summary>
		[global::Android.Runtime.Register ("mono/ch/alrinor/sdk/Devices/DeviceManager_FoundAvailableDeviceListenerImplementor")]
		internal sealed class IFoundAvailableDeviceListenerImplementor : global::Java.Lang.Object, IFoundAvailableDeviceListener {
			/// <summary>
			/// The DeviceManager that created it, passed as the sender of every event it raises.
			/// </summary>
			object sender;

			/// <summary>
			/// Two-step creation: StartCreateInstance makes the Java object by class name and ()V,
			/// the base constructor takes its local reference, and FinishCreateInstance completes
			/// construction on the bound handle.
			/// </summary>
			public IFoundAvailableDeviceListenerImplementor (object sender) : base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/ch/alrinor/sdk/Devices/DeviceManager_FoundAvailableDeviceListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Multicast delegate holding the C# handlers; the event accessors add to it and remove
			/// from it.
			/// </summary>
			public EventHandler<FoundAvailableDeviceEventArgs> Handler;

			public void OnAvailableDeviceFound (global::CH.Alrinor.Sdk.Devices.Device p0)
			{
				// Copied to a local first so a handler removed on another thread between the check
				// and the call cannot leave a null delegate to invoke.
				var __h = Handler;
				if (__h != null)
					__h (sender, new FoundAvailableDeviceEventArgs (p0));
			}

			/// <summary>
			/// Event removal calls this to find when the last handler is gone and the Java listener
			/// can be cleared.
			/// </summary>
			internal static bool __IsEmpty (IFoundAvailableDeviceListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		/// <summary>
		/// Weak, like Device's implementor reference; Java keeps the implementor reachable while it
		/// is the registered listener.
		/// </summary>
		WeakReference weak_implementor_FoundAvailableDeviceListener;

		public event global::System.EventHandler<FoundAvailableDeviceEventArgs> FoundAvailableDevice {
			add {
				// The first handler creates the implementor and registers it with Java through
				// FoundAvailableDeviceListener; later handlers only join its Handler.
				global::Java.Interop.EventHelper.AddEventHandler<IFoundAvailableDeviceListener, IFoundAvailableDeviceListenerImplementor>(
						ref weak_implementor_FoundAvailableDeviceListener,
						() => new IFoundAvailableDeviceListenerImplementor (this),
						__v => FoundAvailableDeviceListener = __v,
						__h => __h.Handler += value);
			}
			remove {
				// When the last handler goes, the Java listener is set to null.
				global::Java.Interop.EventHelper.RemoveEventHandler<IFoundAvailableDeviceListener, IFoundAvailableDeviceListenerImplementor>(
						ref weak_implementor_FoundAvailableDeviceListener,
						IFoundAvailableDeviceListenerImplementor.__IsEmpty,
						__v => FoundAvailableDeviceListener = null,
						__h => __h.Handler -= value);
			}
		}
	}
}
