/*
 * Wraps the Java class android.os.ServiceManager so managed code can call its static methods
 * through JNI. Each method converts its managed arguments into JNI references and invokes the Java
 * method through the shared _members table, using an id of name plus signature. It then wraps any
 * returned Java object or array and releases the local references it created. An instance
 * constructor exists as well, but every registry operation is static.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS {
	[Register ("android/os/ServiceManager", DoNotGenerateAcw=true)]
	public sealed class ServiceManager : global::Java.Lang.Object {
		/// <summary>
		/// Resolves and caches the Java class and its method IDs. Every call below looks its method
		/// up here by an id string, so each id must match the Java name and signature exactly.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("android/os/ServiceManager", typeof (ServiceManager));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance. The transfer value says whether this wrapper takes
		/// ownership of javaReference.
		/// </summary>
		internal ServiceManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe ServiceManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle has already been set, no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// Creates the Java object, takes ownership of its local reference as this wrapper's
			// handle, and then finishes construction. The order matters because
			// FinishCreateInstance needs the handle already set.
			global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[Register ("addService", "(Ljava/lang/String;Landroid/os/IBinder;)V", "")]
		public static unsafe void AddService (string p0, global::Android.OS.IBinder p1)
		{
			// The Java string is a local reference. The finally block deletes it even when the
			// call throws, so repeated calls do not exhaust the JNI local reference table.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				// A null binder is passed as a null Java reference. Any other binder is cast to
				// Java.Lang.Object for its handle, so it must be a Java-backed object or the cast
				// throws.
				__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.StaticMethods.InvokeVoidMethod ("addService.(Ljava/lang/String;Landroid/os/IBinder;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps p1 reachable until the Java call has returned, so its handle stays valid
				// for the whole call.
				GC.KeepAlive (p1);
			}
		}

		[Register ("addService", "(Ljava/lang/String;Landroid/os/IBinder;Z)V", "")]
		public static unsafe void AddService (string p0, global::Android.OS.IBinder p1, bool p2)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// The flag is passed as a JNI boolean, matching the Z in the signature.
				__args [2] = new global::Java.Interop.JniArgumentValue (p2);
				_members.StaticMethods.InvokeVoidMethod ("addService.(Ljava/lang/String;Landroid/os/IBinder;Z)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p1);
			}
		}

		[Register ("checkService", "(Ljava/lang/String;)Landroid/os/IBinder;", "")]
		public static unsafe global::Android.OS.IBinder CheckService (string p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("checkService.(Ljava/lang/String;)Landroid/os/IBinder;", __args);
				// Takes ownership of the returned local reference and wraps it as an IBinder.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("getService", "(Ljava/lang/String;)Landroid/os/IBinder;", "")]
		public static unsafe global::Android.OS.IBinder GetService (string p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				// Uses the same marshalling as CheckService; only the Java method invoked differs.
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("getService.(Ljava/lang/String;)Landroid/os/IBinder;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("initServiceCache", "(Ljava/util/Map;)V", "")]
		public static unsafe void InitServiceCache (IDictionary<string, global::Android.OS.IBinder> p0)
		{
			// Converts the dictionary into a local Java Map reference, which the finally block
			// deletes after the call.
			IntPtr native_p0 = JavaDictionary<string, global::Android.OS.IBinder>.ToLocalJniHandle (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				_members.StaticMethods.InvokeVoidMethod ("initServiceCache.(Ljava/util/Map;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}

		[Register ("listServices", "()[Ljava/lang/String;", "")]
		public static unsafe string[] ListServices ()
		{
			const string __id = "listServices.()[Ljava/lang/String;";

			// The method takes no arguments, so no argument array is passed.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Copies the Java String array into a new managed string array and releases the
			// returned local reference.
			return (string[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
		}
	}
}
