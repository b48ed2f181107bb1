/*
 * Declares Volley's retry contract for a request: a policy reports how many retries have run and
 * the current timeout, and Retry is called with the last error to move on to the next attempt. In
 * Volley, Retry throws the given error when no attempt is left, and that ends the request. Java
 * calls reach managed implementations through IRetryPolicyInvoker, which the Register attributes
 * name.
 */
using Android.Runtime;
using Java.Interop;

namespace Com.Android.Volley {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.volley']/interface[@name='RetryPolicy']"
	[Register ("com/android/volley/RetryPolicy", "", "Com.Android.Volley.IRetryPolicyInvoker")]
	public interface IRetryPolicy : IJavaObject, IJavaPeerable {
		/// <summary>
		/// Only a getter is exposed, so callers can read the count but cannot reset it through this
		/// interface.
		/// </summary>
		int CurrentRetryCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/interface[@name='RetryPolicy']/method[@name='getCurrentRetryCount' and count(parameter)=0]"
			[Register ("getCurrentRetryCount", "()I", "GetGetCurrentRetryCountHandler:Com.Android.Volley.IRetryPolicyInvoker, ALRINOR.Renvirio.DistoDevices")]
			get;
		}

		/// <summary>
		/// Timeout in milliseconds for the next attempt, as Volley uses it.
		/// </summary>
		int CurrentTimeout {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/interface[@name='RetryPolicy']/method[@name='getCurrentTimeout' and count(parameter)=0]"
			[Register ("getCurrentTimeout", "()I", "GetGetCurrentTimeoutHandler:Com.Android.Volley.IRetryPolicyInvoker, ALRINOR.Renvirio.DistoDevices")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/interface[@name='RetryPolicy']/method[@name='retry' and count(parameter)=1 and parameter[1][@type='com.android.volley.VolleyError']]"
		[Register ("retry", "(Lcom/android/volley/VolleyError;)V", "GetRetry_Lcom_android_volley_VolleyError_Handler:Com.Android.Volley.IRetryPolicyInvoker, ALRINOR.Renvirio.DistoDevices")]
		void Retry (global::Com.Android.Volley.VolleyError p0);

	}
}
