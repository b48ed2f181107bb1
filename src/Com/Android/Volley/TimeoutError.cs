/*
 * Wraps the Java class com.android.volley.TimeoutError so that .NET code can create and hold its
 * instances. The public constructor first calls the base with a zero handle, then creates the Java
 * object itself and attaches its handle through the static _members table. The protected
 * constructor instead wraps a Java object that already exists.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Com.Android.Volley {
	/// <java-name>
	/// com/android/volley/TimeoutError
	/// </java-name>
	[global::Android.Runtime.Register ("com/android/volley/TimeoutError", DoNotGenerateAcw=true)]
	public class TimeoutError : global::Com.Android.Volley.VolleyError {

		/// <summary>
		/// Gives the JNI class handle that ThresholdClass returns.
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
		/// These overrides point the runtime at this Java class and this managed type.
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
		/// Wraps an existing Java reference and does not create a new object.
		/// </summary>
		protected TimeoutError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.volley']/class[@name='TimeoutError']/constructor[@name='TimeoutError' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe TimeoutError () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the handle is already set, so only one Java object backs this
			// instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// StartCreateInstance makes the Java object for the runtime type, and
				// FinishCreateInstance then runs its no-argument constructor.
				o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// One table per class, shared by every instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/TimeoutError", typeof (TimeoutError));
	}
}
