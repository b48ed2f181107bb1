/*
 * Exposes a Java data-packet object to managed code. DataId and Response read and write Java
 * instance fields directly by name and JNI signature, while Image and ModelName call the Java
 * getters getImage and getModelName. Every lookup goes through the shared static _members table
 * for the Java class. The static n_ callbacks, whose delegates are created once and cached, let
 * Java calls to those getters reach managed overrides. The public constructor creates a Java
 * object only when no handle is bound yet.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Commands {

	// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedDataPacket']"
	[global::Android.Runtime.Register ("ch/alrinor/sdk/commands/ReceivedDataPacket", DoNotGenerateAcw=true)]
	public class ReceivedDataPacket : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedDataPacket']/field[@name='dataId']"
		[Register ("dataId")]
		public string? DataId {
			get {
				global::Java.Interop.JniObjectReference _result;
				// The field is found by name plus JNI type signature, so both must match the Java
				// field exactly or the lookup fails at runtime.
				_result = _members.InstanceFields.GetObjectValue ("dataId.Ljava/lang/String;", this);
				// TransferLocalRef hands the local reference to GetString, which converts the
				// string and releases the reference.
				return global::Android.Runtime.JNIEnv.GetString (_result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			set {
				// NewString yields a local reference; the finally block deletes it even if
				// SetValue throws, so no reference leaks.
				nint native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("dataId.Ljava/lang/String;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedDataPacket']/field[@name='response']"
		[Register ("response")]
		public string? Response {
			get {
				global::Java.Interop.JniObjectReference _result;
				_result = _members.InstanceFields.GetObjectValue ("response.Ljava/lang/String;", this);
				return global::Android.Runtime.JNIEnv.GetString (_result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			set {
				nint native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("response.Ljava/lang/String;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// One table per class serves every field and method lookup below; it is keyed on the Java
		/// class path, which must name the Java class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/ReceivedDataPacket", typeof (ReceivedDataPacket));

		internal static new global::System.IntPtr class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get => _members;
		}

		protected override global::System.IntPtr ThresholdClass {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		protected override global::System.Type ThresholdType {
			get => _members.ManagedPeerType;
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		/// reference.
		/// </summary>
		protected ReceivedDataPacket (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedDataPacket']/constructor[@name='ReceivedDataPacket' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ReceivedDataPacket () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a handle is already bound, so this wrapper is never backed by a
			// second Java object.
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {

				// These three calls must stay in order: the new handle is bound to this wrapper
				// before FinishCreateInstance completes construction.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		static Delegate? cb_getImage;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the delegate named in the Register attribute on Image's getter,
		/// through which Java reaches n_GetImage.
		/// </summary>
		static Delegate GetGetImageHandler ()
		{
			if (cb_getImage == null)
				cb_getImage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetImage);
			return cb_getImage;
		}

		static IntPtr n_GetImage (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the calling Java frame and must not
			// be released here.
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Commands.ReceivedDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Goes through the virtual Image property, so a managed override supplies the value,
			// returned to Java as a fresh local handle.
			return JNIEnv.ToLocalJniHandle (__this.Image);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedDataPacket']/method[@name='getImage' and count(parameter)=0]"
		public virtual unsafe global::CH.Alrinor.Sdk.Commands.Image? Image {
			[Register ("getImage", "()Lch/alrinor/sdk/commands/Image;", "GetGetImageHandler")]
			get {
				const string __id = "getImage.()Lch/alrinor/sdk/commands/Image;";
				try {
					// A virtual call, so an overriding Java subclass answers; the returned wrapper
					// takes over the local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Image> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate? cb_getModelName;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, cached pattern as GetGetImageHandler, for the getModelName callback.
		/// </summary>
		static Delegate GetGetModelNameHandler ()
		{
			if (cb_getModelName == null)
				cb_getModelName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetModelName);
			return cb_getModelName;
		}

		static IntPtr n_GetModelName (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<CH.Alrinor.Sdk.Commands.ReceivedDataPacket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The string goes back as a new local reference that the Java caller then owns.
			return JNIEnv.NewString (__this.ModelName);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='ReceivedDataPacket']/method[@name='getModelName' and count(parameter)=0]"
		public virtual unsafe string? ModelName {
			[Register ("getModelName", "()Ljava/lang/String;", "GetGetModelNameHandler")]
			get {
				const string __id = "getModelName.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString converts the result and releases the local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}
