/*
 * Lets the app decide which discovered devices are offered by subclassing AvailableDeviceFilter
 * and overriding IsDeviceAllowed. When Java calls isDeviceAllowed on a managed subclass, the
 * runtime asks the registered connector for a delegate. That delegate converts the JNI handles
 * into managed objects and calls the virtual C# method. The base C# method in turn calls the Java
 * implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Devices {
	/// <summary>
	///  * AvailableDeviceFilter is the optional characterization of devices to be <br>
	///  * returned when available.
	/// </summary>
	[global::Android.Runtime.Register("ch/alrinor/sdk/Devices/AvailableDeviceFilter", DoNotGenerateAcw=true)]
	public class AvailableDeviceFilter : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Devices/AvailableDeviceFilter", typeof (AvailableDeviceFilter));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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

		protected AvailableDeviceFilter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AvailableDeviceFilter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate so it is built only once, however many times Java calls in.
		/// </summary>
		private static Delegate? cb_isDeviceAllowed_Lch_alrinor_sdk_Devices_Device_;
#pragma warning disable 0169
		static Delegate GetIsDeviceAllowed_Lch_alrinor_sdk_Devices_Device_Handler ()
		{
			if (cb_isDeviceAllowed_Lch_alrinor_sdk_Devices_Device_ == null)
				cb_isDeviceAllowed_Lch_alrinor_sdk_Devices_Device_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsDeviceAllowed_Lch_alrinor_sdk_Devices_Device_);
			return cb_isDeviceAllowed_Lch_alrinor_sdk_Devices_Device_;
		}

		/// <summary>
		/// Entry point for Java: it maps the receiver and the device handle to their existing
		/// managed wrappers without taking ownership. The device may be null if Java passes null.
		/// </summary>
		static bool n_IsDeviceAllowed_Lch_alrinor_sdk_Devices_Device_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AvailableDeviceFilter __this = global::Java.Lang.Object.GetObject<AvailableDeviceFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::CH.Alrinor.Sdk.Devices.Device? p0 = global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Devices.Device> (native_p0, JniHandleOwnership.DoNotTransfer);
			// This call is virtual, so a managed override decides the answer that Java receives.
			bool __ret = __this.IsDeviceAllowed (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// The third Register argument names the connector method above, which lets Java calls
		/// reach managed overrides.
		/// </summary>
		[global::Android.Runtime.Register ("isDeviceAllowed", "(Lch/alrinor/sdk/Devices/Device;)Z", "GetIsDeviceAllowed_Lch_alrinor_sdk_Devices_Device_Handler")]
		public virtual unsafe bool IsDeviceAllowed (global::CH.Alrinor.Sdk.Devices.Device? p0)
		{
			const string __id = "isDeviceAllowed.(Lch/alrinor/sdk/Devices/Device;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				// When this is called from an override through base, the call goes to the Java
				// implementation directly rather than back through the callback, so it does not
				// loop.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the device wrapper alive until Java has finished with its handle.
				GC.KeepAlive (p0);
			}
		}
	}
}
