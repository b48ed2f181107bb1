/*
 * Lets managed code drive the Java IDeviceService stub proxy in both directions. Each public
 * method packs its arguments into JNI values and calls the Java method of the same name through
 * the shared _members table, keyed by name plus JNI descriptor. In the other direction, each
 * Get…Handler builds and caches a delegate to a static n_ method. Java invokes that method, which
 * looks up the managed Proxy for the Java object and calls the public virtual method. The boolean
 * setters send one flag and return nothing, ToggleBrightness sends nothing, and
 * SetCustomerMfgStringData sends a string and returns Java's boolean result.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Device.Service
{
	// Metadata.xml XPath class reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub']"
	public abstract partial class DeviceServiceStub : global::Android.OS.Binder, global::Device.Service.IDeviceService {
		// Metadata.xml XPath class reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub.Proxy']"
		public partial class Proxy : global::Java.Lang.Object, global::Device.Service.IDeviceService {

#pragma warning disable 0169
			/// <summary>
			/// Java calls this for setCustomerMfgStringData. DoNotTransfer leaves both raw handles
			/// owned by the JNI call. The Java string is copied into a managed string before the
			/// virtual method runs, and its result goes back as the JNI boolean.
			/// </summary>
			static bool n_SetCustomerMfgStringData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.SetCustomerMfgStringData (p0);
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub.Proxy']/method[@name='setCustomerMfgStringData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setCustomerMfgStringData", "(Ljava/lang/String;)Z", "GetSetCustomerMfgStringData_Ljava_lang_String_Handler")]
			public virtual unsafe bool SetCustomerMfgStringData (string? p0)
			{
				// The id joins the Java method name and its JNI descriptor, one String in and a
				// boolean (Z) out; the member table uses it to find and cache the Java method.
				const string __id = "setCustomerMfgStringData.(Ljava/lang/String;)Z";
				// NewString creates a JNI local reference to a new Java string. The finally block
				// deletes it whether or not the Java call throws, so repeated calls do not pile up
				// local references.
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					// The argument array lives on the stack only for this call, which is why the
					// method is unsafe; its single slot carries the string handle.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
					return __rm;
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Hands Java the delegate for n_SetExpansion3p3vPower_Z. It is created on the first
			/// request and the cached one is returned afterwards; every handler below follows the
			/// same pattern.
			/// </summary>
			static Delegate GetSetExpansion3p3vPower_ZHandler ()
			{
				if (cb_setExpansion3p3vPower_Z is null)
					cb_setExpansion3p3vPower_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetExpansion3p3vPower_Z);
				return cb_setExpansion3p3vPower_Z;
			}

			/// <summary>
			/// Called from Java with a JNI boolean. It finds the managed Proxy wrapping the Java
			/// object without taking over its handle, then forwards the flag to the virtual setter.
			/// </summary>
			static void n_SetExpansion3p3vPower_Z (IntPtr jnienv, IntPtr native__this,  bool p0)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.SetExpansion3p3vPower (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub.Proxy']/method[@name='setExpansion3p3vPower' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setExpansion3p3vPower", "(Z)V", "GetSetExpansion3p3vPower_ZHandler")]
			public virtual unsafe void SetExpansion3p3vPower (bool p0)
			{
				// Descriptor (Z)V means one boolean argument and no return value; the remaining
				// setters use the same shape under their own method names.
				const string __id = "setExpansion3p3vPower.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// A virtual invocation, so the Java object's own implementation runs; the void
				// return gives the caller nothing to check.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

#pragma warning disable 0169
			/// <summary>
			/// Same lazy create-then-reuse delegate pattern, bound to the 5 V setter's callback.
			/// </summary>
			static Delegate GetSetExpansion5vPower_ZHandler ()
			{
				if (cb_setExpansion5vPower_Z is null)
					cb_setExpansion5vPower_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetExpansion5vPower_Z);
				return cb_setExpansion5vPower_Z;
			}

			static void n_SetExpansion5vPower_Z (IntPtr jnienv, IntPtr native__this,  bool p0)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.SetExpansion5vPower (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub.Proxy']/method[@name='setExpansion5vPower' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setExpansion5vPower", "(Z)V", "GetSetExpansion5vPower_ZHandler")]
			public virtual unsafe void SetExpansion5vPower (bool p0)
			{
				// Only the method name in the id differs from the 3.3 V setter; the boolean
				// argument is marshalled the same way.
				const string __id = "setExpansion5vPower.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for the expansion GPIO setter.
			/// </summary>
			static Delegate GetSetExpansionGpio_ZHandler ()
			{
				if (cb_setExpansionGpio_Z is null)
					cb_setExpansionGpio_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetExpansionGpio_Z);
				return cb_setExpansionGpio_Z;
			}

			static void n_SetExpansionGpio_Z (IntPtr jnienv, IntPtr native__this,  bool p0)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.SetExpansionGpio (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub.Proxy']/method[@name='setExpansionGpio' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setExpansionGpio", "(Z)V", "GetSetExpansionGpio_ZHandler")]
			public virtual unsafe void SetExpansionGpio (bool p0)
			{
				// Sends the GPIO flag as a single JNI boolean.
				const string __id = "setExpansionGpio.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for the GPS power setter.
			/// </summary>
			static Delegate GetSetGpsPower_ZHandler ()
			{
				if (cb_setGpsPower_Z is null)
					cb_setGpsPower_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetGpsPower_Z);
				return cb_setGpsPower_Z;
			}

			static void n_SetGpsPower_Z (IntPtr jnienv, IntPtr native__this,  bool p0)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.SetGpsPower (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub.Proxy']/method[@name='setGpsPower' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setGpsPower", "(Z)V", "GetSetGpsPower_ZHandler")]
			public virtual unsafe void SetGpsPower (bool p0)
			{
				const string __id = "setGpsPower.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for the stylus-pen mode setter.
			/// </summary>
			static Delegate GetSetStyluspenMode_ZHandler ()
			{
				if (cb_setStyluspenMode_Z is null)
					cb_setStyluspenMode_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetStyluspenMode_Z);
				return cb_setStyluspenMode_Z;
			}

			static void n_SetStyluspenMode_Z (IntPtr jnienv, IntPtr native__this,  bool p0)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.SetStyluspenMode (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub.Proxy']/method[@name='setStyluspenMode' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setStyluspenMode", "(Z)V", "GetSetStyluspenMode_ZHandler")]
			public virtual unsafe void SetStyluspenMode (bool p0)
			{
				const string __id = "setStyluspenMode.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

#pragma warning disable 0169
			/// <summary>
			/// ToggleBrightness takes no arguments, so its delegate uses the marshal type that
			/// carries only the JNI environment and object handles.
			/// </summary>
			static Delegate GetToggleBrightnessHandler ()
			{
				if (cb_toggleBrightness is null)
					cb_toggleBrightness = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ToggleBrightness);
				return cb_toggleBrightness;
			}

			static void n_ToggleBrightness (IntPtr jnienv, IntPtr native__this)
			{
				global::Device.Service.DeviceServiceStub.Proxy __this = global::Java.Lang.Object.GetObject<global::Device.Service.DeviceServiceStub.Proxy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.ToggleBrightness ();
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='device.service']/interface[@name='IDeviceService.Stub.Proxy']/method[@name='toggleBrightness' and count(parameter)=0]"
			[Register ("toggleBrightness", "()V", "GetToggleBrightnessHandler")]
			public virtual unsafe void ToggleBrightness ()
			{
				const string __id = "toggleBrightness.()V";
				// Passing null supplies an empty argument list, matching the ()V descriptor.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			}

			/// <summary>
			/// Shared by every Proxy instance, it binds this type to the Java class named here, and
			/// all the invoke calls above resolve their method ids against it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("device/service/IDeviceService$Stub$Proxy", typeof (Proxy));

			protected Proxy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
