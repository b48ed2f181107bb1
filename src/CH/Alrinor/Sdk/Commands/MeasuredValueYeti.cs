/*
 * Binds the Java subclass MeasuredValueYeti, which inherits every MeasuredValue accessor and adds
 * only its own member table and constructors. Because _members here names the subclass's Java
 * class, the constructors create a MeasuredValueYeti Java object, and inherited calls then run
 * whatever that class does.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Commands
{
	// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValueYeti']"
	[global::Android.Runtime.Register ("ch/alrinor/sdk/commands/MeasuredValueYeti", DoNotGenerateAcw=true)]
	public sealed class MeasuredValueYeti : global::CH.Alrinor.Sdk.Commands.MeasuredValue {

		/// <summary>
		/// The new modifier hides the base class_ref, so this type reports its own Java class.
		/// </summary>
		internal static new IntPtr class_ref { get { return _members.JniPeerType.PeerReference.Handle; } }

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns this type, so inherited accessor calls on a MeasuredValueYeti instance dispatch
		/// virtually on its Java object instead of stopping at the MeasuredValue implementation.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// It is internal rather than protected because the class is sealed and has no subclass to
		/// call it. It wraps a Java object that already exists.
		/// </summary>
		internal MeasuredValueYeti (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/MeasuredValueYeti", typeof (MeasuredValueYeti));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValueYeti']/constructor[@name='MeasuredValueYeti' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register (".ctor", "(D)V", "")]
		public unsafe MeasuredValueYeti (double p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Unlike the base class, there is no parameterless constructor, so a reading must
			// always be supplied.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __r = _members.InstanceMethods.StartCreateInstance ("(D)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(D)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasuredValueYeti']/constructor[@name='MeasuredValueYeti' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='short']]"
		[Register (".ctor", "(DS)V", "")]
		public unsafe MeasuredValueYeti (double p0, short p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				// The double is passed first and the short second, matching the Java constructor's
				// order.
				var __r = _members.InstanceMethods.StartCreateInstance ("(DS)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(DS)V", this, __args);
			} finally {
			}
		}
	}
}
