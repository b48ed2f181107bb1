/*
 * Wraps the Java class com.android.volley.ServerError so that .NET code can create and hold its
 * instances. Each member reaches Java through the one static _members table, which maps this class
 * to its JNI peer. Each public constructor first calls the base with a zero handle, then creates
 * the Java object itself and attaches its handle. The protected constructor instead wraps a Java
 * object that already exists.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Com.Android.Volley {
	/// <java-name>
	/// com/android/volley/ServerError
	/// </java-name>
	[global::Android.Runtime.Register ("com/android/volley/ServerError", DoNotGenerateAcw=true)]
	public class ServerError : global::Com.Android.Volley.VolleyError {

		/// <summary>
		/// Looks up the JNI class handle through _members, so this class and its properties share
		/// one lookup.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Both threshold properties report this class, so the runtime ties calls to this Java
		/// class and this managed type.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0084:Use pattern matching", Justification = "Required for Android.Runtime.RegisterAttribute.ThresholdClass setter.")]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private member", Justification = "Required for Android.Runtime.RegisterAttribute.ThresholdType setter.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0060:Remove unused parameter", Justification = "Required for Android.Runtime.RegisterAttribute.ThresholdType setter.")]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says who owns the reference.
		/// </summary>
		protected ServerError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.volley']/class[@name='ServerError']/constructor[@name='ServerError' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ServerError () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object is already in place, so a second one is not
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// Passing GetType() means a managed subclass gets its own Java peer type, not this
				// class.
				o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// TransferLocalRef hands ownership of the JNI local reference to this object.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.volley']/class[@name='ServerError']/constructor[@name='ServerError' and count(parameter)=1 and parameter[1][@type='com.android.volley.NetworkResponse']]"
		[Register (".ctor", "(Lcom/android/volley/NetworkResponse;)V", "")]
		public unsafe ServerError (global::Com.Android.Volley.NetworkResponse p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;


			try {
				// Holds the single argument on the stack for the call into the Java constructor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null response is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JniObjectReference o;
				o = _members.InstanceMethods.StartCreateInstance ("(Lcom/android/volley/NetworkResponse;)V", GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/android/volley/NetworkResponse;)V", this, __args);
			} finally {
				// Keeps p0 from being collected, with its handle, before the Java constructor is
				// done with it.
				global::System.GC.KeepAlive (p0);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/ServerError", typeof (ServerError));
	}
}
