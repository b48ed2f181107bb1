/*
 * Binds a Java subclass of the converter without adding members. Its own _members table makes
 * construction and class lookups resolve against the subclass's Java class. Inherited methods
 * still use the parent table, but their virtual Java calls run any subclass overrides.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Commands {
	[global::Android.Runtime.Register ("ch/alrinor/sdk/commands/MeasurementConverterYeti", DoNotGenerateAcw=true)]
	public class MeasurementConverterYeti : global::CH.Alrinor.Sdk.Commands.MeasurementConverter {
		/// <summary>
		/// This separate table is what makes the constructor below create the subclass's Java
		/// object and not the parent's.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/MeasurementConverterYeti", typeof (MeasurementConverterYeti));
		/// <summary>
		/// new hides the parent's class_ref, so code in this class gets the subclass's Java class
		/// handle.
		/// </summary>
		internal new static IntPtr class_ref {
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
		protected MeasurementConverterYeti (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='MeasurementConverterYeti']/constructor[@name='MeasurementConverterYeti' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MeasurementConverterYeti () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the parent constructor: when the runtime has already attached a Java
			// object, no second one is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
			try {
				// Resolving "()V" through this table calls the subclass's Java no-argument
				// constructor.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
	}
}
