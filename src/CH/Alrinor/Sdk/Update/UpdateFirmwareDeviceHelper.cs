/*
 * Wraps a Java UpdateFirmwareDeviceHelper class for C#, with a no-argument constructor and two
 * boolean queries: IsComponentConnected, which takes a YetiDevice and a string, and IsNumeric,
 * which takes a string. Each query turns its arguments into JNI values, invokes the Java method
 * virtually by its signature through _members, and returns the Java boolean as it is. For each
 * method, a static n_ callback lets Java reach a managed override. It finds the managed peers for
 * the receiver and the arguments, copies the Java string, and calls the virtual C# method. The
 * handler getters build each callback delegate on first use and reuse it afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Update {
	[global::Android.Runtime.Register ("ch/alrinor/sdk/update/UpdateFirmwareDeviceHelper", DoNotGenerateAcw=true)]
	public class UpdateFirmwareDeviceHelper : Java.Lang.Object {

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

		/// <summary>
		/// Attaches to an existing Java object; transfer decides whether this peer owns
		/// javaReference.
		/// </summary>
		protected UpdateFirmwareDeviceHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_isComponentConnected_Lch_alrinor_sdk_Devices_YetiDevice_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetIsComponentConnected_Lch_alrinor_sdk_Devices_YetiDevice_Ljava_lang_String_Handler ()
		{
			// The delegate is created on the first request and then cached.
			if (cb_isComponentConnected_Lch_alrinor_sdk_Devices_YetiDevice_Ljava_lang_String_ == null)
				cb_isComponentConnected_Lch_alrinor_sdk_Devices_YetiDevice_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_IsComponentConnected_Lch_alrinor_sdk_Devices_YetiDevice_Ljava_lang_String_);
			return cb_isComponentConnected_Lch_alrinor_sdk_Devices_YetiDevice_Ljava_lang_String_;
		}

		[MethodImplAttribute (MethodImplOptions.AggressiveInlining)]
		static bool n_IsComponentConnected_Lch_alrinor_sdk_Devices_YetiDevice_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// The receiver and both arguments are looked up with DoNotTransfer because the Java
			// caller keeps ownership of those references.
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.UpdateFirmwareDeviceHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Devices.YetiDevice> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Copies the string's text without releasing the caller's reference.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsComponentConnected (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		[Register ("isComponentConnected", "(Lch/alrinor/sdk/Devices/YetiDevice;Ljava/lang/String;)Z", "GetIsComponentConnected_Lch_alrinor_sdk_Devices_YetiDevice_Ljava_lang_String_Handler")]
		public virtual unsafe bool IsComponentConnected (CH.Alrinor.Sdk.Devices.YetiDevice? p0, string? p1)
		{
			// Only the string needs a new local reference, because p0 is already a Java object and
			// is passed by its existing handle.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null p0 is sent as a zero handle, which Java sees as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				// The id must match the Java signature exactly: two parameters, a YetiDevice and a
				// String, and a Z (boolean) return.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isComponentConnected.(Lch/alrinor/sdk/Devices/YetiDevice;Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				// KeepAlive keeps p0 reachable until the call has returned, so its handle stays
				// valid while Java is using it.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate cb_isNumeric_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetIsNumeric_Ljava_lang_String_Handler ()
		{
			// The delegate is built once and then reused.
			if (cb_isNumeric_Ljava_lang_String_ == null)
				cb_isNumeric_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsNumeric_Ljava_lang_String_);
			return cb_isNumeric_Ljava_lang_String_;
		}

		[MethodImplAttribute (MethodImplOptions.AggressiveInlining)]
		static bool n_IsNumeric_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Update.UpdateFirmwareDeviceHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual IsNumeric, so a managed override answers calls that start in Java.
			bool __ret = __this.IsNumeric (p0);
			return __ret;
		}
#pragma warning restore 0169

		[Register ("isNumeric", "(Ljava/lang/String;)Z", "GetIsNumeric_Ljava_lang_String_Handler")]
		public virtual unsafe bool IsNumeric (string? p0)
		{
			// A null p0 reaches Java as null, and the Java isNumeric method alone decides the
			// result.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isNumeric.(Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				// The temporary string reference is freed whether or not the call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register (".ctor", "()V", "")]
		public unsafe UpdateFirmwareDeviceHelper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A subclass may already have attached a Java object; if so, no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// No constructor arguments, so null is passed for the argument array; the handle
				// is set before FinishCreateInstance runs the Java constructor.
				var __rm = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Every member lookup and the class handle used by class_ref and ThresholdClass resolve
		/// through this binding of the Java class name to this type.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/update/UpdateFirmwareDeviceHelper", typeof (UpdateFirmwareDeviceHelper));
	}
}
