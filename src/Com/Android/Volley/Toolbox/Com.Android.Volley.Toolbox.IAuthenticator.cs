/*
 * Declares how Volley gets and discards authentication tokens. AuthToken supplies the current
 * token, and InvalidateAuthToken tells the implementation to drop a token that was rejected. Java
 * calls reach managed implementations through IAuthenticatorInvoker.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Android.Volley.Toolbox {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.volley.toolbox']/interface[@name='Authenticator']"
	[Register ("com/android/volley/toolbox/Authenticator", "", "Com.Android.Volley.Toolbox.IAuthenticatorInvoker")]
	public interface IAuthenticator : IJavaObject, IJavaPeerable {
		/// <summary>
		/// Only a getter is exposed, and each read asks the implementation for the token.
		/// </summary>
		string AuthToken {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/interface[@name='Authenticator']/method[@name='getAuthToken' and count(parameter)=0]"
			[Register ("getAuthToken", "()Ljava/lang/String;", "GetGetAuthTokenHandler:Com.Android.Volley.Toolbox.IAuthenticatorInvoker, ALRINOR.Renvirio.DistoDevices")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/interface[@name='Authenticator']/method[@name='invalidateAuthToken' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("invalidateAuthToken", "(Ljava/lang/String;)V", "GetInvalidateAuthToken_Ljava_lang_String_Handler:Com.Android.Volley.Toolbox.IAuthenticatorInvoker, ALRINOR.Renvirio.DistoDevices")]
		void InvalidateAuthToken (string p0);

	}
}
