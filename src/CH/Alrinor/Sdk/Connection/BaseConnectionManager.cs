/*
 * Binds the abstract Java class ch/alrinor/sdk/connection/BaseConnectionManager, the base of the SDK's connection managers.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Connection {
	/// <summary>
	/// Abstract binding of the Java base class; DoNotGenerateAcw means C# code gets the bound
	/// members without a Java wrapper class being generated for this type.
	/// </summary>
	[global::Android.Runtime.Register ("ch/alrinor/sdk/connection/BaseConnectionManager", DoNotGenerateAcw=true)]
	public abstract class BaseConnectionManager : global::Java.Lang.Object {
		/// <summary>
		/// One JNI lookup cache for the whole class; the constructor and class_ref read the Java
		/// class handle from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/connection/BaseConnectionManager", typeof (BaseConnectionManager));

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
		/// Wraps an existing Java object, which here is always an instance of some concrete Java
		/// subclass, because the class is abstract on both sides.
		/// </summary>
		protected BaseConnectionManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe BaseConnectionManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// The Register attribute pairs each member with its Java method and JNI signature; ()Z
		/// means no arguments and a Java boolean result, surfaced as bool.
		/// </summary>
		[Register ("checkConnectionMethodsAvailable", "()Z", "")]
		public abstract bool CheckConnectionMethodsAvailable ();

		[Register ("connect", "()V", "")]
		public abstract void Connect ();

		/// <summary>
		/// Protected, so only subclasses can call it; the public Connect is the entry point open to
		/// callers.
		/// </summary>
		[Register ("connectToDevice", "()V", "")]
		protected abstract void ConnectToDevice ();

		[Register ("enableFunctionality", "()V", "")]
		public abstract void EnableFunctionality ();

		[Register ("findAvailableDevices", "()V", "")]
		public abstract void FindAvailableDevices ();

		/// <summary>
		/// ([Ljava/lang/Object;)V is a Java Object varargs parameter, so params lets callers list
		/// the values one by one or pass a single array.
		/// </summary>
		[Register ("setConnectionParameters", "([Ljava/lang/Object;)V", "")]
		public abstract void SetConnectionParameters (params global::Java.Lang.Object[] p0);

		[Register ("stopDiscovery", "()V", "")]
		public abstract void StopDiscovery ();

		[Register ("stopScan", "()V", "")]
		public abstract void StopScan ();

		/// <summary>
		/// (Ljava/lang/String;)Z: takes one Java String, converted from the C# string, and returns
		/// a Java boolean.
		/// </summary>
		[Register ("verifyConnection", "(Ljava/lang/String;)Z", "")]
		public abstract bool VerifyConnection (string p0);
	}
}
