using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Listeners {
	// Metadata.xml XPath interface reference: path="/api/package[@name='ch.alrinor.sdk.Listeners']/interface[@name='ErrorListener']"
	[Register ("ch/alrinor/sdk/Listeners/ErrorListener", "", "CH.Alrinor.Sdk.Listeners.IErrorListenerInvoker")]
	public interface IErrorListener : IJavaObject, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.Listeners']/interface[@name='ErrorListener']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='ch.alrinor.sdk.ErrorHandling.ErrorObject'] and parameter[2][@type='ch.alrinor.sdk.Devices.Device']]"
		[Register ("onError", "(Lch/alrinor/sdk/ErrorHandling/ErrorObject;Lch/alrinor/sdk/Devices/Device;)V", "GetOnError_Lch_alrinor_sdk_ErrorHandling_ErrorObject_Lch_alrinor_sdk_Devices_Device_Handler:CH.Alrinor.Sdk.Listeners.IErrorListenerInvoker, ALRINOR.Renvirio.DistoDevices")]
		void OnError (global::CH.Alrinor.Sdk.ErrorHandling.ErrorObject p0, global::CH.Alrinor.Sdk.Devices.Device p1);

	}
}
