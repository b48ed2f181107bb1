/*
 * Wraps a Java update-response object and exposes three values from it: a data string, a success
 * flag and an int mode value. It follows the same peer pattern as the other response types: the
 * constructor creates and binds a Java object built from a command value, and each property calls
 * its Java getter through the static _members table on every read.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Commands.Response {
	// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseUpdate']"
	[global::Android.Runtime.Register ("ch/alrinor/sdk/commands/response/ResponseUpdate", DoNotGenerateAcw=true)]
	public sealed class ResponseUpdate : global::CH.Alrinor.Sdk.Commands.Response.Response {
		/// <summary>
		/// Shared lookup table for this Java class; the constructor and every getter resolve
		/// methods through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/response/ResponseUpdate", typeof (ResponseUpdate));

		internal static new IntPtr class_ref {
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

		internal ResponseUpdate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseUpdate']/constructor[@name='ResponseUpdate' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.Types.Commands']]"
		[Register (".ctor", "(Lch/alrinor/sdk/Types$Commands;)V", "")]
		public unsafe ResponseUpdate (global::CH.Alrinor.Sdk.Types.Commands p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already bound means the Java object exists, so no second one is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 is sent as a null Java reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lch/alrinor/sdk/Types$Commands;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lch/alrinor/sdk/Types$Commands;)V", this, __args);
			} finally {
				// Keeps p0 alive until the JNI calls that used its handle have returned.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseUpdate']/method[@name='getDataString' and count(parameter)=0]"
		public unsafe string DataString {
			[Register ("getDataString", "()Ljava/lang/String;", "")]
			get {
				// ()Ljava/lang/String; means no parameters and a Java String result.
				const string __id = "getDataString.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// GetString converts the Java string to a C# string and releases the local
					// reference. A null Java result yields null, so callers must allow for it.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseUpdate']/method[@name='isCallSuccessful' and count(parameter)=0]"
		public unsafe bool IsCallSuccessful {
			[Register ("isCallSuccessful", "()Z", "")]
			get {
				const string __id = "isCallSuccessful.()Z";
				try {
					// ()Z is the JNI code for a boolean result, which is returned unchanged.
					var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.commands.response']/class[@name='ResponseUpdate']/method[@name='getIsUpdateMode' and count(parameter)=0]"
		public unsafe int IsUpdateMode {
			[Register ("getIsUpdateMode", "()I", "")]
			get {
				const string __id = "getIsUpdateMode.()I";
				try {
					// The Java getter returns an int and it is passed through unchanged. Callers
					// must compare the number, because it is not a bool.
					var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

	}
}
