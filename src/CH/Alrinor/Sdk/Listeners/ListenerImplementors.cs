/*
 * Event glue for the SDK listener interfaces (IErrorListener, IReceivedDataListener): an implementor
 * forwards each Java callback to its C# event handler, with the arguments in an EventArgs.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Listeners {

	/// <summary>
	/// P0 and P1 follow the argument order of OnError: the ErrorObject first, then the Device.
	/// </summary>
	public class ErrorEventArgs : global::System.EventArgs {
		public ErrorEventArgs (global::CH.Alrinor.Sdk.ErrorHandling.ErrorObject p0, global::CH.Alrinor.Sdk.Devices.Device p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		global::CH.Alrinor.Sdk.Devices.Device p1;
		public global::CH.Alrinor.Sdk.Devices.Device P1 {
			get { return p1; }
		}

		global::CH.Alrinor.Sdk.ErrorHandling.ErrorObject p0;
		public global::CH.Alrinor.Sdk.ErrorHandling.ErrorObject P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// The mono/ Java name gives a generated Java class that forwards onError to this managed
	/// object.
	/// </summary>
	[global::Android.Runtime.Register ("mono/ch/alrinor/sdk/Listeners/ErrorListenerImplementor")]
	internal sealed class IErrorListenerImplementor : global::Java.Lang.Object, global::CH.Alrinor.Sdk.Listeners.IErrorListener {
		/// <summary>
		/// Whatever object created the implementor; it becomes the sender of each ErrorEventArgs.
		/// </summary>
		object sender;

		public IErrorListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/ch/alrinor/sdk/Listeners/ErrorListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// Runs the Java ()V constructor after the base has taken over the handle, so the
			// object is fully built before sender is stored.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		/// <summary>
		/// Multicast delegate of C# handlers; OnError does nothing while it is null.
		/// </summary>
		public EventHandler<ErrorEventArgs> Handler;

		public void OnError (global::CH.Alrinor.Sdk.ErrorHandling.ErrorObject p0, global::CH.Alrinor.Sdk.Devices.Device p1)
		{
			// Copied to a local so a concurrent removal cannot turn it null between the test and
			// the call.
			var __h = Handler;
			if (__h != null)
				__h (sender, new ErrorEventArgs (p0, p1));
		}

		/// <summary>
		/// True once every handler has been removed; event removal uses it to clear the Java
		/// listener.
		/// </summary>
		internal static bool __IsEmpty (IErrorListenerImplementor value)
		{
			return value.Handler == null;
		}
	}

	/// <summary>
	/// Wraps the ReceivedData delivered by OnAsyncDataReceived as P0.
	/// </summary>
	public class ReceivedDataEventArgs : global::System.EventArgs {
		public ReceivedDataEventArgs (global::CH.Alrinor.Sdk.Commands.ReceivedData p0)
		{
			this.p0 = p0;
		}

		global::CH.Alrinor.Sdk.Commands.ReceivedData p0;
		public global::CH.Alrinor.Sdk.Commands.ReceivedData P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Created by Device.ReceiveData with the Device as sender; its generated Java class forwards
	/// onAsyncDataReceived here.
	/// </summary>
	[global::Android.Runtime.Register ("mono/ch/alrinor/sdk/Listeners/ReceivedDataListenerImplementor")]
	internal sealed class IReceivedDataListenerImplementor : global::Java.Lang.Object, global::CH.Alrinor.Sdk.Listeners.IReceivedDataListener {
		object sender;

		public IReceivedDataListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/ch/alrinor/sdk/Listeners/ReceivedDataListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public EventHandler<ReceivedDataEventArgs> Handler;

		/// <summary>
		/// Raises Handler with the stored sender and the received data; with no handlers attached
		/// the call is dropped.
		/// </summary>
		public void OnAsyncDataReceived (global::CH.Alrinor.Sdk.Commands.ReceivedData p0)
		{
			var __h = Handler;
			if (__h != null)
				__h (sender, new ReceivedDataEventArgs (p0));
		}

		internal static bool __IsEmpty (IReceivedDataListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
