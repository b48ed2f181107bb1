using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Android.Volley.Toolbox {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.volley.toolbox']/interface[@name='HttpStack']"
	[Register ("com/android/volley/toolbox/HttpStack", "", "Com.Android.Volley.Toolbox.IHttpStackInvoker")]
	public interface IHttpStack : IJavaObject, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/interface[@name='HttpStack']/method[@name='performRequest' and count(parameter)=2 and parameter[1][@type='com.android.volley.Request'] and parameter[2][@type='java.util.Map']]"
		[Register ("performRequest", "(Lcom/android/volley/Request;Ljava/util/Map;)Lorg/apache/http/HttpResponse;", "GetPerformRequest_Lcom_android_volley_Request_Ljava_util_Map_Handler:Com.Android.Volley.Toolbox.IHttpStackInvoker, ALRINOR.Renvirio.DistoDevices")]
		global::Org.Apache.Http.IHttpResponse PerformRequest (global::Com.Android.Volley.Request p0, System.Collections.Generic.IDictionary<string, string> p1);

	}
}
