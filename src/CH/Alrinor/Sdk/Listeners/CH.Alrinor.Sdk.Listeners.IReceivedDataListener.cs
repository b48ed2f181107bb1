using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Listeners {
	// Metadata.xml XPath interface reference: path="/api/package[@name='ch.alrinor.sdk.Listeners']/interface[@name='ReceivedDataListener']"
	[Register ("ch/alrinor/sdk/Listeners/ReceivedDataListener", "", "CH.Alrinor.Sdk.Listeners.IReceivedDataListenerInvoker")]
	public interface IReceivedDataListener : IJavaObject, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Listeners']/interface[@name='ReceivedDataListener']/method[@name='onAsyncDataReceived' and count(parameter)=1 and parameter[1][@type='ch.alrinor.sdk.commands.ReceivedData']]"
		[Register ("onAsyncDataReceived", "(Lch/alrinor/sdk/commands/ReceivedData;)V", "GetOnAsyncDataReceived_Lch_alrinor_sdk_commands_ReceivedData_Handler:CH.Alrinor.Sdk.Listeners.IReceivedDataListenerInvoker, ALRINOR.Renvirio.DistoDevices")]
		void OnAsyncDataReceived (global::CH.Alrinor.Sdk.Commands.ReceivedData p0);

	}
}
