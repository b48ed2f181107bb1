/*
 * Lets managed code use a Java image loader class, its nested ImageContainer class and its
 * ImageCache and ImageListener interfaces by calling across JNI. Each managed call turns strings
 * into Java local refs, packs the arguments into a stack-allocated array, calls through a shared
 * peer-members table and wraps any returned Java handle as a managed object. Each overridable
 * method also has a static n_ callback and a lazily built delegate, so that Java can call a
 * managed subclass's override. The two Invoker classes wrap Java objects that implement the cache
 * or listener interface but have no managed peer. They call those objects through a class handle
 * and method ids that each instance caches.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Android.Volley.Toolbox {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']"
	[global::Android.Runtime.Register("com/android/volley/toolbox/ImageLoader", DoNotGenerateAcw=true)]
	public class ImageLoader : global::Java.Lang.Object {
		
		/// <summary>
		/// JNI handle of the Java class, resolved through _members; it is the same handle that
		/// ThresholdClass returns.
		/// </summary>
		internal static global::System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		
		/// <summary>
		/// Hands the runtime's Java.Lang.Object base the shared member table, which it uses to
		/// reach methods and fields of this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		
		/// <summary>
		/// ThresholdClass and ThresholdType together tell the runtime base class which Java class
		/// and which managed type this wrapper stands for.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		
		/// <summary>
		/// Used when the runtime wraps a Java instance that already exists rather than creating
		/// one; transfer says whether the new wrapper takes over the JNI reference it is given.
		/// </summary>
		protected ImageLoader(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
				base(javaReference, transfer)
		{
		}
		
		[global::Android.Runtime.Register (".ctor", "(Lcom/android/volley/RequestQueue;Lcom/android/volley/toolbox/ImageLoader$ImageCache;)V", "")]
		public unsafe ImageLoader (global::Com.Android.Volley.RequestQueue p0, global::Com.Android.Volley.Toolbox.ImageLoader.IImageCache p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the Java constructor that takes a RequestQueue and an ImageCache;
			// it selects that constructor in both of the creation calls below.
			const string __id = "(Lcom/android/volley/RequestQueue;Lcom/android/volley/toolbox/ImageLoader$ImageCache;)V";
			// A nonzero Handle means a Java peer already exists for this object, for example when
			// Java built it and the runtime is now running the managed constructor, so a second
			// Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;
			
			try {
				// Two argument slots on the stack. A null managed argument becomes IntPtr.Zero,
				// which Java receives as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// For a managed subclass, StartCreateInstance only allocates the Java object and
				// FinishCreateInstance runs the constructor, so SetHandle must come between them.
				// That way any callback made during Java construction finds this wrapper.
				// SetHandle takes over the returned local ref.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// GC.KeepAlive holds the argument wrappers reachable until the JNI call has
				// finished, so a finalizer cannot release their Java handles while Java is still
				// using them.
				if (p0 != null)
					GC.KeepAlive (p0);
				if (p1 != null)
					GC.KeepAlive (p1);
			}
		}
		
		/// <summary>
		/// Caches the delegate that serves Java calls to get(String, ImageListener). It stays null
		/// until the handler getter first runs.
		/// </summary>
		static Delegate cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the two-argument Get; the runtime calls it while
		/// registering native methods for a managed subclass. The delegate is created once and
		/// reused, and JNINativeWrapper.CreateDelegate wraps the callback so managed exceptions are
		/// marshalled back to Java.
		/// </summary>
		static Delegate GetGet_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_Handler ()
		{
			if (cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_ == null)
				cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_);
			return cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_;
		}

		/// <summary>
		/// Entry point for Java calls into a managed subclass. It looks up the managed peers of
		/// this and the listener, and copies the Java string into a managed string, all with
		/// DoNotTransfer because Java still owns those references. It then calls the virtual Get,
		/// so the override runs, and returns the result as a new local ref that Java owns.
		/// </summary>
		static IntPtr n_Get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Android.Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener p1 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer __ret = __this.Get (p0, p1);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/method[@name='get' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.android.volley.toolbox.ImageLoader.ImageListener']]"
		[global::Android.Runtime.Register ("get", "(Ljava/lang/String;Lcom/android/volley/toolbox/ImageLoader$ImageListener;)Lcom/android/volley/toolbox/ImageLoader$ImageContainer;", "GetGet_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_Handler")]
		public virtual unsafe global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer Get (string p0, global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener p1)
		{
			// Creates a Java string local ref from p0, or zero for null. The finally block deletes
			// it whether or not the call throws.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// If this object's runtime type is a managed subclass, the peer-members table
				// makes a non-virtual call on the Java class. A subclass override that calls
				// base.Get therefore reaches the Java code rather than re-entering n_Get and
				// recursing; for an exact ImageLoader the call is an ordinary virtual Java call.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("get.(Ljava/lang/String;Lcom/android/volley/toolbox/ImageLoader$ImageListener;)Lcom/android/volley/toolbox/ImageLoader$ImageContainer;", this, __args);
				// TransferLocalRef hands the returned local ref to the wrapper, which deletes it.
				// A Java null comes back as a managed null.
				return global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				if (p1 != null)
					GC.KeepAlive (p1);
			}
		}
		
		/// <summary>
		/// Delegate cache for the four-argument get overload, filled on first request just like the
		/// two-argument one.
		/// </summary>
		static Delegate cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_II;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter referenced by the Register attribute on the four-argument Get; it builds
		/// the delegate once and then returns the cached one.
		/// </summary>
		static Delegate GetGet_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IIHandler ()
		{
			if (cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_II == null)
				cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLII_L) n_Get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_II);
			return cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_II;
		}

		/// <summary>
		/// The two int arguments arrive as plain values and are passed on unchanged; only the
		/// string and the listener need converting from JNI handles.
		/// </summary>
		static IntPtr n_Get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3)
		{
			global::Com.Android.Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener p1 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer __ret = __this.Get (p0, p1, p2, p3);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/method[@name='get' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.android.volley.toolbox.ImageLoader.ImageListener'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[global::Android.Runtime.Register ("get", "(Ljava/lang/String;Lcom/android/volley/toolbox/ImageLoader$ImageListener;II)Lcom/android/volley/toolbox/ImageLoader$ImageContainer;", "GetGet_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IIHandler")]
		public virtual unsafe global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer Get (string p0, global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener p1, int p2, int p3)
		{
			// As in the two-argument Get, the Java string made here is freed in the finally block
			// even if the call throws.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Ints go into the argument array by value; unlike object arguments they need no
				// handle, no null check and no KeepAlive.
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				// Dispatch rules match the two-argument Get: virtual for a plain ImageLoader,
				// non-virtual on the Java class when this is a managed subclass, so base calls
				// from overrides do not loop.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("get.(Ljava/lang/String;Lcom/android/volley/toolbox/ImageLoader$ImageListener;II)Lcom/android/volley/toolbox/ImageLoader$ImageContainer;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				if (p1 != null)
					GC.KeepAlive (p1);
			}
		}
		
		/// <summary>
		/// Delegate cache for the five-argument get overload, the one that also takes an
		/// ImageView.ScaleType.
		/// </summary>
		static Delegate cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IILandroid_widget_ImageView_ScaleType_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter referenced by the Register attribute on the five-argument Get; same
		/// create-once pattern as the other overloads.
		/// </summary>
		static Delegate GetGet_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IILandroid_widget_ImageView_ScaleType_Handler ()
		{
			if (cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IILandroid_widget_ImageView_ScaleType_ == null)
				cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IILandroid_widget_ImageView_ScaleType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLIIL_L) n_Get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IILandroid_widget_ImageView_ScaleType_);
			return cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IILandroid_widget_ImageView_ScaleType_;
		}

		/// <summary>
		/// ScaleType is a Java object, not a primitive, so it is looked up as a managed peer from
		/// its handle like the listener; the two ints need no conversion.
		/// </summary>
		static IntPtr n_Get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IILandroid_widget_ImageView_ScaleType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3, IntPtr native_p4)
		{
			global::Com.Android.Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener p1 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer is used because this callback does not own native_p4; Java frees its
			// own argument references when the call returns.
			global::Android.Widget.ImageView.ScaleType p4 = global::Java.Lang.Object.GetObject<global::Android.Widget.ImageView.ScaleType> (native_p4, JniHandleOwnership.DoNotTransfer);
			global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer __ret = __this.Get (p0, p1, p2, p3, p4);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/method[@name='get' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.android.volley.toolbox.ImageLoader.ImageListener'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='android.widget.ImageView.ScaleType']]"
		[global::Android.Runtime.Register ("get", "(Ljava/lang/String;Lcom/android/volley/toolbox/ImageLoader$ImageListener;IILandroid/widget/ImageView$ScaleType;)Lcom/android/volley/toolbox/ImageLoader$ImageContainer;", "GetGet_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IILandroid_widget_ImageView_ScaleType_Handler")]
		public virtual unsafe global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer Get (string p0, global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener p1, int p2, int p3, global::Android.Widget.ImageView.ScaleType p4)
		{
			// Only the string argument needs a new Java reference; the listener and ScaleType
			// already have handles through their wrappers.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				// ScaleType is passed by its existing handle, or zero for null, and is kept alive
				// until the call returns.
				__args [4] = new JniArgumentValue ((p4 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
				// Same virtual or non-virtual choice as the other Get overloads, decided by
				// whether this object's runtime type is exactly ImageLoader.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("get.(Ljava/lang/String;Lcom/android/volley/toolbox/ImageLoader$ImageListener;IILandroid/widget/ImageView$ScaleType;)Lcom/android/volley/toolbox/ImageLoader$ImageContainer;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				if (p1 != null)
					GC.KeepAlive (p1);
				// p4 is kept alive for the same reason as p1: its handle sits in __args until the
				// JNI call has finished.
				if (p4 != null)
					GC.KeepAlive (p4);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/method[@name='getImageListener' and count(parameter)=3 and parameter[1][@type='android.widget.ImageView'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("getImageListener", "(Landroid/widget/ImageView;II)Lcom/android/volley/toolbox/ImageLoader$ImageListener;", "")]
		public static unsafe global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener GetImageListener (global::Android.Widget.ImageView p0, int p1, int p2)
		{
			// Static method, so there is no handler getter or n_ callback and no virtual dispatch;
			// the call goes straight to the Java class through StaticMethods.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null ImageView is passed as a Java null; the two ints are passed by value.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getImageListener.(Landroid/widget/ImageView;II)Lcom/android/volley/toolbox/ImageLoader$ImageListener;", __args);
				// If the returned Java listener has no managed peer, the runtime wraps it in
				// IImageListenerInvoker, the type named in the Register attribute on
				// IImageListener.
				return global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (p0 != null)
					GC.KeepAlive (p0);
			}
		}
		
		/// <summary>
		/// Delegate cache for Java calls to isCached(String, int, int) on a managed subclass.
		/// </summary>
		static Delegate cb_isCached_Ljava_lang_String_II;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter named by the Register attribute on the three-argument IsCached; it builds
		/// the delegate on first use.
		/// </summary>
		static Delegate GetIsCached_Ljava_lang_String_IIHandler ()
		{
			if (cb_isCached_Ljava_lang_String_II == null)
				cb_isCached_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_Z) n_IsCached_Ljava_lang_String_II);
			return cb_isCached_Ljava_lang_String_II;
		}

		/// <summary>
		/// A bool result crosses JNI as a primitive, so unlike the object-returning callbacks
		/// nothing is turned into a handle on the way back.
		/// </summary>
		static bool n_IsCached_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Com.Android.Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsCached (p0, p1, p2);
			return __ret;
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/method[@name='isCached' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("isCached", "(Ljava/lang/String;II)Z", "GetIsCached_Ljava_lang_String_IIHandler")]
		public virtual unsafe bool IsCached (string p0, int p1, int p2)
		{
			// The only JNI reference this method creates is the Java string, and the finally block
			// frees it.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				// The boolean comes back as a value, so no result reference has to be released;
				// dispatch follows the same virtual or non-virtual rule as Get.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isCached.(Ljava/lang/String;II)Z", this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		
		/// <summary>
		/// Delegate cache for the isCached overload that also takes a ScaleType.
		/// </summary>
		static Delegate cb_isCached_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter named by the Register attribute on the four-argument IsCached; built once
		/// and then reused.
		/// </summary>
		static Delegate GetIsCached_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Handler ()
		{
			if (cb_isCached_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_ == null)
				cb_isCached_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIL_Z) n_IsCached_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_);
			return cb_isCached_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_;
		}

		/// <summary>
		/// The ScaleType handle is turned into its managed peer without taking ownership; the two
		/// ints and the bool result pass by value.
		/// </summary>
		static bool n_IsCached_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, IntPtr native_p3)
		{
			global::Com.Android.Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.ImageView.ScaleType p3 = global::Java.Lang.Object.GetObject<global::Android.Widget.ImageView.ScaleType> (native_p3, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsCached (p0, p1, p2, p3);
			return __ret;
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/method[@name='isCached' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='android.widget.ImageView.ScaleType']]"
		[global::Android.Runtime.Register ("isCached", "(Ljava/lang/String;IILandroid/widget/ImageView$ScaleType;)Z", "GetIsCached_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Handler")]
		public virtual unsafe bool IsCached (string p0, int p1, int p2, global::Android.Widget.ImageView.ScaleType p3)
		{
			// The Java string made for p0 is deleted in the finally block; p3 uses its wrapper's
			// existing handle.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				// A null ScaleType reaches Java as null rather than throwing on this side.
				__args [3] = new JniArgumentValue ((p3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isCached.(Ljava/lang/String;IILandroid/widget/ImageView$ScaleType;)Z", this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				if (p3 != null)
					GC.KeepAlive (p3);
			}
		}
		
		/// <summary>
		/// Delegate cache for Java calls to the protected makeImageRequest on a managed subclass.
		/// </summary>
		static Delegate cb_makeImageRequest_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter named by the Register attribute on MakeImageRequest; it lets a managed
		/// subclass override how requests are built.
		/// </summary>
		static Delegate GetMakeImageRequest_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Ljava_lang_String_Handler ()
		{
			if (cb_makeImageRequest_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Ljava_lang_String_ == null)
				cb_makeImageRequest_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIILL_L) n_MakeImageRequest_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Ljava_lang_String_);
			return cb_makeImageRequest_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Ljava_lang_String_;
		}

		/// <summary>
		/// Two string arguments are copied into managed strings and the ScaleType is looked up as
		/// its peer. The Request returned by the override goes back to Java as a new local ref.
		/// </summary>
		static IntPtr n_MakeImageRequest_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, IntPtr native_p3, IntPtr native_p4)
		{
			global::Com.Android.Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.ImageView.ScaleType p3 = global::Java.Lang.Object.GetObject<global::Android.Widget.ImageView.ScaleType> (native_p3, JniHandleOwnership.DoNotTransfer);
			string p4 = global::Android.Runtime.JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			global::Com.Android.Volley.Request __ret = __this.MakeImageRequest (p0, p1, p2, p3, p4);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/method[@name='makeImageRequest' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='android.widget.ImageView.ScaleType'] and parameter[5][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("makeImageRequest", "(Ljava/lang/String;IILandroid/widget/ImageView$ScaleType;Ljava/lang/String;)Lcom/android/volley/Request;", "GetMakeImageRequest_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Ljava_lang_String_Handler")]
		protected virtual unsafe global::Com.Android.Volley.Request MakeImageRequest (string p0, int p1, int p2, global::Android.Widget.ImageView.ScaleType p3, string p4)
		{
			// Each of the two strings gets its own Java local ref, and both are deleted in the
			// finally block. A null string gives a zero handle, which is passed as Java null.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			var native_p4 = global::Android.Runtime.JNIEnv.NewString (p4);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue ((p3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				__args [4] = new JniArgumentValue (native_p4);
				// The result is wrapped as the base Request type; GetObject returns the most
				// specific managed type it can find for the Java object.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("makeImageRequest.(Ljava/lang/String;IILandroid/widget/ImageView$ScaleType;Ljava/lang/String;)Lcom/android/volley/Request;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Request> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p4);
				if (p3 != null)
					GC.KeepAlive (p3);
			}
		}
		
		/// <summary>
		/// Delegate cache for Java calls to the protected onGetImageError on a managed subclass.
		/// </summary>
		static Delegate cb_onGetImageError_Ljava_lang_String_Lcom_android_volley_VolleyError_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter named by the Register attribute on OnGetImageError; the delegate returns
		/// void, so nothing comes back to Java.
		/// </summary>
		static Delegate GetOnGetImageError_Ljava_lang_String_Lcom_android_volley_VolleyError_Handler ()
		{
			if (cb_onGetImageError_Ljava_lang_String_Lcom_android_volley_VolleyError_ == null)
				cb_onGetImageError_Ljava_lang_String_Lcom_android_volley_VolleyError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnGetImageError_Ljava_lang_String_Lcom_android_volley_VolleyError_);
			return cb_onGetImageError_Ljava_lang_String_Lcom_android_volley_VolleyError_;
		}

		/// <summary>
		/// Looks up the managed VolleyError peer for the Java error object without taking
		/// ownership, then calls the virtual managed method.
		/// </summary>
		static void n_OnGetImageError_Ljava_lang_String_Lcom_android_volley_VolleyError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Android.Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Android.Volley.VolleyError p1 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.VolleyError> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnGetImageError (p0, p1);
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/method[@name='onGetImageError' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.android.volley.VolleyError']]"
		[global::Android.Runtime.Register ("onGetImageError", "(Ljava/lang/String;Lcom/android/volley/VolleyError;)V", "GetOnGetImageError_Ljava_lang_String_Lcom_android_volley_VolleyError_Handler")]
		protected virtual unsafe void OnGetImageError (string p0, global::Com.Android.Volley.VolleyError p1)
		{
			// A void method: only the Java string needs freeing, and there is no result to wrap.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// The error's handle is read through Java.Lang.Throwable rather than
				// Java.Lang.Object, the class this wrapper hierarchy uses for Java exception
				// types.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onGetImageError.(Ljava/lang/String;Lcom/android/volley/VolleyError;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				if (p1 != null)
					GC.KeepAlive (p1);
			}
		}
		
		/// <summary>
		/// Delegate cache for Java calls to the protected onGetImageSuccess on a managed subclass.
		/// </summary>
		static Delegate cb_onGetImageSuccess_Ljava_lang_String_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter named by the Register attribute on OnGetImageSuccess; it is built once,
		/// like every other handler here.
		/// </summary>
		static Delegate GetOnGetImageSuccess_Ljava_lang_String_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_onGetImageSuccess_Ljava_lang_String_Landroid_graphics_Bitmap_ == null)
				cb_onGetImageSuccess_Ljava_lang_String_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnGetImageSuccess_Ljava_lang_String_Landroid_graphics_Bitmap_);
			return cb_onGetImageSuccess_Ljava_lang_String_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Turns the string and Bitmap handles into managed values without taking ownership, then
		/// calls the possibly overridden managed method.
		/// </summary>
		static void n_OnGetImageSuccess_Ljava_lang_String_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Android.Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnGetImageSuccess (p0, p1);
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/method[@name='onGetImageSuccess' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.graphics.Bitmap']]"
		[global::Android.Runtime.Register ("onGetImageSuccess", "(Ljava/lang/String;Landroid/graphics/Bitmap;)V", "GetOnGetImageSuccess_Ljava_lang_String_Landroid_graphics_Bitmap_Handler")]
		protected virtual unsafe void OnGetImageSuccess (string p0, global::Android.Graphics.Bitmap p1)
		{
			// The Java string is released in finally; the Bitmap wrapper is kept alive until the
			// JNI call has returned.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onGetImageSuccess.(Ljava/lang/String;Landroid/graphics/Bitmap;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				if (p1 != null)
					GC.KeepAlive (p1);
			}
		}
		
		/// <summary>
		/// Delegate cache for Java calls to setBatchedResponseDelay on a managed subclass.
		/// </summary>
		static Delegate cb_setBatchedResponseDelay_I;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter named by the Register attribute on SetBatchedResponseDelay.
		/// </summary>
		static Delegate GetSetBatchedResponseDelay_IHandler ()
		{
			if (cb_setBatchedResponseDelay_I == null)
				cb_setBatchedResponseDelay_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetBatchedResponseDelay_I);
			return cb_setBatchedResponseDelay_I;
		}

		/// <summary>
		/// Only the instance needs a lookup; the int passes through unchanged.
		/// </summary>
		static void n_SetBatchedResponseDelay_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Android.Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBatchedResponseDelay (p0);
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/method[@name='setBatchedResponseDelay' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setBatchedResponseDelay", "(I)V", "GetSetBatchedResponseDelay_IHandler")]
		public virtual unsafe void SetBatchedResponseDelay (int p0)
		{
			// A single int argument creates no JNI references, so nothing needs freeing or keeping
			// alive after the call.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setBatchedResponseDelay.(I)V", this, __args);
			} finally {
			}
		}
		
		/// <summary>
		/// Shared table for this Java class, keyed by its JNI name. Every instance and static call
		/// in ImageLoader uses it to find method ids by name plus signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/toolbox/ImageLoader", typeof (ImageLoader));
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/interface[@name='ImageCache']"
		[global::Android.Runtime.Register ("com/android/volley/toolbox/ImageLoader$ImageCache", DoNotGenerateAcw=true)]
		internal class IImageCacheInvoker : global::Java.Lang.Object, IImageCache {
			
			/// <summary>
			/// Global ref to the real class of the wrapped Java object, taken from the instance
			/// rather than the interface. Method ids are looked up against it, and Dispose frees
			/// it.
			/// </summary>
			IntPtr class_ref;
			
			/// <summary>
			/// Class handle of the ImageCache interface itself; Validate uses it to check incoming
			/// objects.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}
			
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
			
			/// <summary>
			/// Returns the instance's own class, unlike ImageLoader, whose ThresholdClass is its
			/// static class handle.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
			
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
			
			/// <summary>
			/// Returns the managed peer for a Java handle, creating a wrapper if needed; transfer
			/// says who owns the handle afterwards.
			/// </summary>
			public static global::Com.Android.Volley.Toolbox.ImageLoader.IImageCache GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.IImageCache> (handle, transfer);
			}
			
			/// <summary>
			/// Runs before the base constructor stores the handle. It throws InvalidCastException,
			/// naming the actual Java class and the expected interface, when the object does not
			/// implement ImageCache.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.android.volley.toolbox.ImageLoader.ImageCache"));
				return handle;
			}
			
			/// <summary>
			/// Deletes the global class ref before the base disposal and zeroes it, so a second
			/// Dispose does not delete the same reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
			
			/// <summary>
			/// GetObjectClass returns a local ref that stops being valid when the current JNI frame
			/// ends. It is promoted to a global ref for the life of this wrapper, and the local ref
			/// is then deleted.
			/// </summary>
			public IImageCacheInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}
			
			/// <summary>
			/// Delegate cache used when Java calls getBitmap on a cache implemented in managed
			/// code.
			/// </summary>
			static Delegate cb_getBitmap_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Handler getter referenced from the Register attribute on IImageCache.GetBitmap; the
			/// runtime finds it in this invoker type.
			/// </summary>
			static Delegate GetGetBitmap_Ljava_lang_String_Handler ()
			{
				if (cb_getBitmap_Ljava_lang_String_ == null)
					cb_getBitmap_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetBitmap_Ljava_lang_String_);
				return cb_getBitmap_Ljava_lang_String_;
			}
			
			/// <summary>
			/// Looks up the managed IImageCache implementer for the Java object, calls GetBitmap
			/// with the key copied into a managed string, and returns the Bitmap as a new local
			/// ref, or zero for null.
			/// </summary>
			static IntPtr n_GetBitmap_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Android.Volley.Toolbox.ImageLoader.IImageCache __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.IImageCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Bitmap __ret = __this.GetBitmap (p0);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169
			
			/// <summary>
			/// Method id for getBitmap on class_ref. It is zero until the first call looks it up
			/// and is then reused by this instance.
			/// </summary>
			IntPtr id_getBitmap_Ljava_lang_String_;
			/// <summary>
			/// Calls the wrapped Java cache with raw JNIEnv calls instead of the peer-members
			/// table. The returned Bitmap local ref is handed to the wrapper, and the key string's
			/// local ref is deleted after the call.
			/// </summary>
			public unsafe global::Android.Graphics.Bitmap GetBitmap (string p0)
			{
				if (id_getBitmap_Ljava_lang_String_ == IntPtr.Zero)
					id_getBitmap_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getBitmap", "(Ljava/lang/String;)Landroid/graphics/Bitmap;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Android.Graphics.Bitmap __ret = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallObjectMethod  (Handle, id_getBitmap_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}
			
			/// <summary>
			/// Delegate cache used when Java calls putBitmap on a managed cache implementation.
			/// </summary>
			static Delegate cb_putBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
			static Delegate GetPutBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_Handler ()
			{
				if (cb_putBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_ == null)
					cb_putBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_PutBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_);
				return cb_putBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_;
			}
			
			/// <summary>
			/// Looks up the managed implementer and the Bitmap peer without taking ownership, then
			/// stores through the managed PutBitmap.
			/// </summary>
			static void n_PutBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Android.Volley.Toolbox.ImageLoader.IImageCache __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.IImageCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Bitmap p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.PutBitmap (p0, p1);
			}
#pragma warning restore 0169
			
			/// <summary>
			/// Method id for putBitmap, looked up lazily against class_ref the first time it is
			/// needed.
			/// </summary>
			IntPtr id_putBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_;
			/// <summary>
			/// Passes the key as a new Java string and the Bitmap by its wrapper's handle, then
			/// deletes the string's local ref; there is no result.
			/// </summary>
			public unsafe void PutBitmap (string p0, global::Android.Graphics.Bitmap p1)
			{
				if (id_putBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_ == IntPtr.Zero)
					id_putBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "putBitmap", "(Ljava/lang/String;Landroid/graphics/Bitmap;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod  (Handle, id_putBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			
			/// <summary>
			/// Member table for the ImageCache interface; it supplies java_class_ref and
			/// ThresholdType for the invoker.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/toolbox/ImageLoader$ImageCache", typeof (IImageCacheInvoker));
		}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader.ImageContainer']"
		[global::Android.Runtime.Register ("com/android/volley/toolbox/ImageLoader$ImageContainer", DoNotGenerateAcw=true)]
		public class ImageContainer : global::Java.Lang.Object {
			
			
			/// <summary>
			/// JNI handle of the nested Java ImageContainer class, resolved through this class's
			/// own _members.
			/// </summary>
			internal static global::System.IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}
			
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
			
			protected override global::System.IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}
			
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
			
			/// <summary>
			/// Wraps an existing Java ImageContainer; transfer decides whether this wrapper takes
			/// over the given reference.
			/// </summary>
			protected ImageContainer(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
					base(javaReference, transfer)
			{
			}
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader.ImageContainer']/constructor[@name='ImageLoader.ImageContainer' and count(parameter)=5 and parameter[1][@type='com.android.volley.toolbox.ImageLoader'] and parameter[2][@type='android.graphics.Bitmap'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='com.android.volley.toolbox.ImageLoader.ImageListener']]"
			[global::Android.Runtime.Register (".ctor", "(Lcom/android/volley/toolbox/ImageLoader;Landroid/graphics/Bitmap;Ljava/lang/String;Ljava/lang/String;Lcom/android/volley/toolbox/ImageLoader$ImageListener;)V", "")]
			public unsafe ImageContainer (global::Com.Android.Volley.Toolbox.ImageLoader __self, global::Android.Graphics.Bitmap p0, string p1, string p2, global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Builds the constructor signature from the enclosing managed type's JNI name.
				// With ImageLoader as the declaring type, GetJniName gives
				// com/android/volley/toolbox/ImageLoader, so __id starts
				// (Lcom/android/volley/toolbox/ImageLoader;Landroid/graphics/Bitmap;.
				string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (((object) this).GetType ().DeclaringType) + ";Landroid/graphics/Bitmap;Ljava/lang/String;Ljava/lang/String;Lcom/android/volley/toolbox/ImageLoader$ImageListener;)V";
				// The same rule as in ImageLoader: if a Java peer already exists, no second Java
				// object is built.
				if (Handle != IntPtr.Zero)
					return;
				
				// Two Java string local refs are created here; the finally block deletes both even
				// if construction throws.
				var native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
				var native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [5];
					// The Java constructor takes the enclosing ImageLoader as its first argument,
					// so __self goes into the first slot ahead of p0 through p3.
					__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					__args [1] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					__args [2] = new JniArgumentValue (native_p1);
					__args [3] = new JniArgumentValue (native_p2);
					__args [4] = new JniArgumentValue ((p3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
					// Same allocate, set handle, then construct order as the ImageLoader
					// constructor, chosen by the runtime type of this object.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
					// Keeps every wrapper whose handle sits in __args alive until the Java
					// constructor has finished.
					if (__self != null)
						GC.KeepAlive (__self);
					if (p0 != null)
						GC.KeepAlive (p0);
					if (p3 != null)
						GC.KeepAlive (p3);
				}
				
			}
			
			/// <summary>
			/// Delegate cache for Java calls to getBitmap on a managed ImageContainer subclass.
			/// </summary>
			static Delegate cb_getBitmap;
#pragma warning disable 0169
			static Delegate GetGetBitmapHandler ()
			{
				if (cb_getBitmap == null)
					cb_getBitmap = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBitmap);
				return cb_getBitmap;
			}
			
			/// <summary>
			/// Reads the possibly overridden Bitmap property and returns it to Java as a new local
			/// ref.
			/// </summary>
			static IntPtr n_GetBitmap (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Bitmap);
			}
#pragma warning restore 0169
			
			/// <summary>
			/// Read-only; each read calls Java, and the returned local ref is handed to the Bitmap
			/// wrapper.
			/// </summary>
			public virtual unsafe global::Android.Graphics.Bitmap Bitmap {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader.ImageContainer']/method[@name='getBitmap' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getBitmap", "()Landroid/graphics/Bitmap;", "GetGetBitmapHandler")]
				get {
					try {
						// A method with no arguments passes null for the argument array.
						var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getBitmap.()Landroid/graphics/Bitmap;", this, null);
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}
			
			/// <summary>
			/// Delegate cache for Java calls to getRequestUrl on a managed subclass.
			/// </summary>
			static Delegate cb_getRequestUrl;
#pragma warning disable 0169
			static Delegate GetGetRequestUrlHandler ()
			{
				if (cb_getRequestUrl == null)
					cb_getRequestUrl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRequestUrl);
				return cb_getRequestUrl;
			}
			
			static IntPtr n_GetRequestUrl (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// NewString makes a new local ref holding the managed property value; Java takes
				// ownership of it as the return value.
				return global::Android.Runtime.JNIEnv.NewString (__this.RequestUrl);
			}
#pragma warning restore 0169
			
			public virtual unsafe string RequestUrl {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader.ImageContainer']/method[@name='getRequestUrl' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getRequestUrl", "()Ljava/lang/String;", "GetGetRequestUrlHandler")]
				get {
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getRequestUrl.()Ljava/lang/String;", this, null);
						// GetString copies the Java string into a managed string and, with
						// TransferLocalRef, deletes the returned local ref; a Java null gives
						// null.
						return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}
			
			/// <summary>
			/// Delegate cache for Java calls to cancelRequest on a managed subclass.
			/// </summary>
			static Delegate cb_cancelRequest;
#pragma warning disable 0169
			static Delegate GetCancelRequestHandler ()
			{
				if (cb_cancelRequest == null)
					cb_cancelRequest = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CancelRequest);
				return cb_cancelRequest;
			}
			
			/// <summary>
			/// Finds the managed container for the Java object and calls the possibly overridden
			/// CancelRequest.
			/// </summary>
			static void n_CancelRequest (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.CancelRequest ();
			}
#pragma warning restore 0169
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader.ImageContainer']/method[@name='cancelRequest' and count(parameter)=0]"
			[global::Android.Runtime.Register ("cancelRequest", "()V", "GetCancelRequestHandler")]
			public virtual unsafe void CancelRequest ()
			{
				// No arguments and no result, so there are no references to create or free around
				// the call.
				try {
					_members.InstanceMethods.InvokeVirtualVoidMethod ("cancelRequest.()V", this, null);
				} finally {
				}
			}
			
			/// <summary>
			/// Member table for the nested container class; it is separate from the outer class's
			/// table because the JNI class name differs.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/toolbox/ImageLoader$ImageContainer", typeof (ImageLoader.ImageContainer));
		}
		
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/interface[@name='ImageListener']"
		[global::Android.Runtime.Register ("com/android/volley/toolbox/ImageLoader$ImageListener", DoNotGenerateAcw=true)]
		internal class IImageListenerInvoker : global::Java.Lang.Object, IImageListener, global::Com.Android.Volley.Response.IErrorListener {
			
			/// <summary>
			/// Global ref to the wrapped listener's real class, used for method id lookups and
			/// freed in Dispose.
			/// </summary>
			IntPtr class_ref;
			
			/// <summary>
			/// Class handle of the ImageListener interface, used only by Validate.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}
			
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
			
			/// <summary>
			/// Like the cache invoker, it answers with the instance's own class rather than the
			/// interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
			
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
			
			/// <summary>
			/// Returns a managed listener peer for a handle, wrapping it if no peer exists yet.
			/// </summary>
			public static global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener> (handle, transfer);
			}
			
			/// <summary>
			/// Rejects Java objects that do not implement ImageListener with an
			/// InvalidCastException naming both types, before the base constructor takes the
			/// handle.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.android.volley.toolbox.ImageLoader.ImageListener"));
				return handle;
			}
			
			/// <summary>
			/// Frees the class global ref once and zeroes it so that repeated disposal is harmless,
			/// then lets the base class release the instance handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
			
			/// <summary>
			/// Promotes the instance's class from a short-lived local ref to a global ref, then
			/// deletes the local ref.
			/// </summary>
			public IImageListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}
			
			/// <summary>
			/// Delegate cache used when Java calls onResponse on a listener implemented in managed
			/// code.
			/// </summary>
			static Delegate cb_onResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z;
#pragma warning disable 0169
			/// <summary>
			/// Handler getter referenced from the Register attribute on IImageListener.OnResponse.
			/// </summary>
			static Delegate GetOnResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_ZHandler ()
			{
				if (cb_onResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z == null)
					cb_onResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_OnResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z);
				return cb_onResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z;
			}
			
			/// <summary>
			/// Looks up the managed listener and the ImageContainer peer without taking ownership;
			/// the bool passes through by value.
			/// </summary>
			static void n_OnResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
			{
				global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer p0 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnResponse (p0, p1);
			}
#pragma warning restore 0169
			
			/// <summary>
			/// Method id for onResponse on class_ref, looked up lazily on the first call and cached
			/// per instance.
			/// </summary>
			IntPtr id_onResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z;
			/// <summary>
			/// Calls the wrapped Java listener directly through JNIEnv with two JValue slots: the
			/// container's handle and the bool.
			/// </summary>
			public unsafe void OnResponse (global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer p0, bool p1)
			{
				if (id_onResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z == IntPtr.Zero)
					id_onResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z = JNIEnv.GetMethodID (class_ref, "onResponse", "(Lcom/android/volley/toolbox/ImageLoader$ImageContainer;Z)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod  (Handle, id_onResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z, __args);
			}
			
			/// <summary>
			/// Delegate cache for onErrorResponse. The method is part of this invoker because
			/// IImageListener extends Response.IErrorListener, so a wrapped listener must answer
			/// both calls.
			/// </summary>
			static Delegate cb_onErrorResponse_Lcom_android_volley_VolleyError_;
#pragma warning disable 0169
			static Delegate GetOnErrorResponse_Lcom_android_volley_VolleyError_Handler ()
			{
				if (cb_onErrorResponse_Lcom_android_volley_VolleyError_ == null)
					cb_onErrorResponse_Lcom_android_volley_VolleyError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnErrorResponse_Lcom_android_volley_VolleyError_);
				return cb_onErrorResponse_Lcom_android_volley_VolleyError_;
			}
			
			/// <summary>
			/// Looks up the managed VolleyError peer without taking ownership and forwards it to
			/// the managed OnErrorResponse.
			/// </summary>
			static void n_OnErrorResponse_Lcom_android_volley_VolleyError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.Toolbox.ImageLoader.IImageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Android.Volley.VolleyError p0 = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.VolleyError> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnErrorResponse (p0);
			}
#pragma warning restore 0169
			
			/// <summary>
			/// Method id for onErrorResponse, resolved against class_ref only when it is first
			/// needed.
			/// </summary>
			IntPtr id_onErrorResponse_Lcom_android_volley_VolleyError_;
			/// <summary>
			/// Sends the error to the wrapped Java listener through a single JValue slot; nothing
			/// is returned.
			/// </summary>
			public unsafe void OnErrorResponse (global::Com.Android.Volley.VolleyError p0)
			{
				if (id_onErrorResponse_Lcom_android_volley_VolleyError_ == IntPtr.Zero)
					id_onErrorResponse_Lcom_android_volley_VolleyError_ = JNIEnv.GetMethodID (class_ref, "onErrorResponse", "(Lcom/android/volley/VolleyError;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod  (Handle, id_onErrorResponse_Lcom_android_volley_VolleyError_, __args);
			}
			
			/// <summary>
			/// Member table for the ImageListener interface; it supplies java_class_ref and
			/// ThresholdType for this invoker.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/toolbox/ImageLoader$ImageListener", typeof (IImageListenerInvoker));
		}
		
		
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/interface[@name='ImageCache']"
		[global::Android.Runtime.Register ("com/android/volley/toolbox/ImageLoader$ImageCache", "", "Com.Android.Volley.Toolbox.ImageLoader/IImageCacheInvoker")]
		public interface IImageCache : global::Android.Runtime.IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/interface[@name='ImageCache']/method[@name='getBitmap' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("getBitmap", "(Ljava/lang/String;)Landroid/graphics/Bitmap;", "GetGetBitmap_Ljava_lang_String_Handler:Com.Android.Volley.Toolbox.ImageLoader/IImageCacheInvoker, ALRINOR.Renvirio.DistoDevices")]
			global::Android.Graphics.Bitmap GetBitmap (string p0);
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/interface[@name='ImageCache']/method[@name='putBitmap' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.graphics.Bitmap']]"
			[global::Android.Runtime.Register ("putBitmap", "(Ljava/lang/String;Landroid/graphics/Bitmap;)V", "GetPutBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_Handler:Com.Android.Volley.Toolbox.ImageLoader/IImageCacheInvoker, ALRINOR.Renvirio.DistoDevices")]
			void PutBitmap (string p0, global::Android.Graphics.Bitmap p1);
			
		}
		
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/interface[@name='ImageListener']"
		[global::Android.Runtime.Register ("com/android/volley/toolbox/ImageLoader$ImageListener", "", "Com.Android.Volley.Toolbox.ImageLoader/IImageListenerInvoker")]
		public interface IImageListener : global::Android.Runtime.IJavaObject, global::Com.Android.Volley.Response.IErrorListener {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/interface[@name='ImageListener']/method[@name='onResponse' and count(parameter)=2 and parameter[1][@type='com.android.volley.toolbox.ImageLoader.ImageContainer'] and parameter[2][@type='boolean']]"
			[global::Android.Runtime.Register ("onResponse", "(Lcom/android/volley/toolbox/ImageLoader$ImageContainer;Z)V", "GetOnResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_ZHandler:Com.Android.Volley.Toolbox.ImageLoader/IImageListenerInvoker, ALRINOR.Renvirio.DistoDevices")]
			void OnResponse (global::Com.Android.Volley.Toolbox.ImageLoader.ImageContainer p0, bool p1);
			
		}
	}
}
