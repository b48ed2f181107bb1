/*
 * Lets managed code call an instance of the abstract Java class ch/alrinor/sdk/Devices/Device when
 * the Java object's concrete type has no managed class of its own. Each abstract member is
 * overridden to find the Java method by its name-and-signature key and invoke it on the wrapped
 * handle through the shared peer-member table. Arguments become JNI values (object handles, new
 * local string or list references, or primitives), and results are wrapped back into managed
 * types. Local references created here are deleted in finally blocks, and managed arguments are
 * kept reachable until the native call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Devices {
	
	/// <summary>
	/// DoNotGenerateAcw=true means no Java callable wrapper is produced for this type; it only
	/// wraps Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("ch/alrinor/sdk/Devices/Device", DoNotGenerateAcw=true)]
	internal class DeviceInvoker : global::CH.Alrinor.Sdk.Devices.Device {
		
		/// <summary>
		/// One table for the type, keyed by the Java class name; it looks up and caches method IDs
		/// by the __id strings below, so each string must match the Java method name and JNI
		/// signature exactly or the lookup fails when the call is made.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Devices/Device", typeof (DeviceInvoker));
		
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this invoker's own managed type to the base binding, which compares it with the
		/// runtime type when choosing how to dispatch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether the handle is only borrowed or
		/// whether ownership of a local or global reference passes to the new wrapper.
		/// </summary>
		internal DeviceInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}

		public override unsafe bool ModelValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='Device']/method[@name='getModelValue' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getModelValue", "()Z", "GetGetModelValueHandler")]
			get  {
				const string __id = "getModelValue.()Z";
				try {
					// The abstract invoke makes a virtual Java call, so the concrete subclass's
					// getModelValue runs; ()Z means no arguments and a boolean result.
					bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='Device']/method[@name='assignConnectionManager' and count(parameter)=0]"
		[global::Android.Runtime.Register ("assignConnectionManager", "()V", "GetAssignConnectionManagerHandler")]
		protected override unsafe void AssignConnectionManager ()
		{
			const string __id = "assignConnectionManager.()V";
			try {
				// Protected in managed code, but still forwarded to the Java object with the same
				// virtual dispatch and no arguments.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='Device']/method[@name='connect' and count(parameter)=0]"
		[global::Android.Runtime.Register ("connect", "()V", "GetConnectHandler")]
		public override unsafe void Connect ()
		{
			const string __id = "connect.()V";
			try {
				// Forwards to the Java connect with no arguments and no result.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='Device']/method[@name='getAvailableCommands' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getAvailableCommands", "()[Ljava/lang/String;", "GetGetAvailableCommandsHandler")]
		public override unsafe string[] GetAvailableCommands ()
		{
			const string __id = "getAvailableCommands.()[Ljava/lang/String;";
			try {
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// GetArray copies the returned Java String[] into a new managed string array and,
				// with TransferLocalRef, releases the local reference once it has been copied.
				return (string[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='Device']/method[@name='onConnected' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.connection.BaseConnectionManager']]"
		[global::Android.Runtime.Register ("onConnected", "(Lch/alrinor/sdk/connection/BaseConnectionManager;)V", "GetOnConnected_Lch_alrinor_sdk_connection_BaseConnectionManager_Handler")]
		public override unsafe void OnConnected (global::CH.Alrinor.Sdk.Connection.BaseConnectionManager p0)
		{
			const string __id = "onConnected.(Lch/alrinor/sdk/connection/BaseConnectionManager;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null p0 is sent as a null handle; the cast to Java.Lang.Object is what exposes
				// the underlying Handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps p0 reachable until the native call has finished, so a collection cannot
				// release its Java reference while the call is still using the raw handle.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='Device']/method[@name='registerReceivers' and count(parameter)=0]"
		[global::Android.Runtime.Register ("registerReceivers", "()V", "GetRegisterReceiversHandler")]
		public override unsafe void RegisterReceivers ()
		{
			const string __id = "registerReceivers.()V";
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='Device']/method[@name='sendCommand' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.Types.Commands']]"
		[global::Android.Runtime.Register ("sendCommand", "(Lch/alrinor/sdk/Types$Commands;)Lch/alrinor/sdk/commands/response/Response;", "GetSendCommand_Lch_alrinor_sdk_Types_Commands_Handler")]
		public override unsafe global::CH.Alrinor.Sdk.Commands.Response.Response SendCommand (global::CH.Alrinor.Sdk.Types.Commands p0)
		{
			const string __id = "sendCommand.(Lch/alrinor/sdk/Types$Commands;)Lch/alrinor/sdk/commands/response/Response;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// GetObject wraps the returned local reference as a Response and takes ownership
				// of it, so nothing is deleted here; a null Java result comes back as null.
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Response.Response> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='Device']/method[@name='sendCommand' and count(parameter)=2 and parameter[1][@type='ch.alrinor.sdk.Types.Commands'] and parameter[2][@type='java.util.List&lt;java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("sendCommand", "(Lch/alrinor/sdk/Types$Commands;Ljava/util/List;)Lch/alrinor/sdk/commands/response/Response;", "GetSendCommand_Lch_alrinor_sdk_Types_Commands_Ljava_util_List_Handler")]
		public override unsafe global::CH.Alrinor.Sdk.Commands.Response.Response SendCommand (global::CH.Alrinor.Sdk.Types.Commands p0, global::System.Collections.Generic.IList<string> p1)
		{
			const string __id = "sendCommand.(Lch/alrinor/sdk/Types$Commands;Ljava/util/List;)Lch/alrinor/sdk/commands/response/Response;";
			// Builds a Java list from p1 and returns a new local reference; it is created before
			// the try, so if this step throws there is nothing to delete yet.
			IntPtr native_p1 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p1);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Response.Response> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the list reference even when the Java call throws, so repeated calls do
				// not pile up local references.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='Device']/method[@name='sendCommand' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("sendCommand", "(Ljava/lang/String;J)Lch/alrinor/sdk/commands/response/Response;", "GetSendCommand_Ljava_lang_String_JHandler")]
		public override unsafe global::CH.Alrinor.Sdk.Commands.Response.Response SendCommand (string p0, long p1)
		{
			const string __id = "sendCommand.(Ljava/lang/String;J)Lch/alrinor/sdk/commands/response/Response;";
			// Creates a new Java string local reference from p0, with a null p0 giving a null
			// reference; it is deleted in the finally below.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// p1 is passed as a Java primitive long, matching the J in the signature, so it
				// needs no conversion or cleanup.
				__args [1] = new JniArgumentValue (p1);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Commands.Response.Response> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Devices']/class[@name='Device']/method[@name='setConnectionParameters' and count(parameter)=0]"
		[global::Android.Runtime.Register ("setConnectionParameters", "()V", "GetSetConnectionParametersHandler")]
		protected override unsafe void SetConnectionParameters ()
		{
			const string __id = "setConnectionParameters.()V";
			try {
				// Protected like AssignConnectionManager; it is forwarded with no arguments and
				// its work happens entirely on the Java side.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}

	}
}
