/*
 * Binds the Java exception ch/alrinor/sdk/ErrorHandling/ChainedException, the base of the SDK's exceptions.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.ErrorHandling {
	/// <summary>
	/// Derives from Java.Lang.Exception, so a Java ChainedException reaching C# code can be caught
	/// as this type.
	/// </summary>
	[global::Android.Runtime.Register ("ch/alrinor/sdk/ErrorHandling/ChainedException", DoNotGenerateAcw=true)]
	public class ChainedException : global::Java.Lang.Exception {
		/// <summary>
		/// Lookup cache for this exception class; the parameterless constructor resolves "()V"
		/// through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/ErrorHandling/ChainedException", typeof (ChainedException));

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
		/// Wraps an existing Java exception object, as when a thrown Java instance is brought into
		/// C#.
		/// </summary>
		protected ChainedException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe ChainedException () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// Skipped when a handle is already bound, as when construction started on the Java
			// side.
			if (Handle != IntPtr.Zero)
				return;

			// GetType() lets a managed subclass create a Java object of its own class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
	}
}
