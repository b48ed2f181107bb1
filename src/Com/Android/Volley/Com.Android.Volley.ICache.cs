using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Android.Volley {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.volley']/interface[@name='Cache']"
	[Register ("com/android/volley/Cache", "", "Com.Android.Volley.ICacheInvoker")]
	public interface ICache : IJavaObject, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/interface[@name='Cache']/method[@name='clear' and count(parameter)=0]"
		[Register ("clear", "()V", "GetClearHandler:Com.Android.Volley.ICacheInvoker, ALRINOR.Renvirio.DistoDevices")]
		void Clear ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/interface[@name='Cache']/method[@name='get' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("get", "(Ljava/lang/String;)Lcom/android/volley/Cache$Entry;", "GetGet_Ljava_lang_String_Handler:Com.Android.Volley.ICacheInvoker, ALRINOR.Renvirio.DistoDevices")]
		global::Com.Android.Volley.CacheEntry Get (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/interface[@name='Cache']/method[@name='initialize' and count(parameter)=0]"
		[Register ("initialize", "()V", "GetInitializeHandler:Com.Android.Volley.ICacheInvoker, ALRINOR.Renvirio.DistoDevices")]
		void Initialize ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/interface[@name='Cache']/method[@name='invalidate' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("invalidate", "(Ljava/lang/String;Z)V", "GetInvalidate_Ljava_lang_String_ZHandler:Com.Android.Volley.ICacheInvoker, ALRINOR.Renvirio.DistoDevices")]
		void Invalidate (string p0, bool p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/interface[@name='Cache']/method[@name='put' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.android.volley.Cache.Entry']]"
		[Register ("put", "(Ljava/lang/String;Lcom/android/volley/Cache$Entry;)V", "GetPut_Ljava_lang_String_Lcom_android_volley_Cache_Entry_Handler:Com.Android.Volley.ICacheInvoker, ALRINOR.Renvirio.DistoDevices")]
		void Put (string p0, global::Com.Android.Volley.CacheEntry p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/interface[@name='Cache']/method[@name='remove' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("remove", "(Ljava/lang/String;)V", "GetRemove_Ljava_lang_String_Handler:Com.Android.Volley.ICacheInvoker, ALRINOR.Renvirio.DistoDevices")]
		void Remove (string p0);

	}
}
