/*
 * Wraps a Java Header that holds one response header name and value. The constructor converts both
 * strings to Java strings, builds the Java object from them and frees the temporary references.
 * Name and Value read the strings back through JNI on every access. Because the class is sealed,
 * its getters call the Java methods directly and have no callback path for overrides.
 */
using System;

namespace Com.Android.Volley
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.android.volley']/class[@name='Header']"
    [global::Android.Runtime.Register("com/android/volley/Header", DoNotGenerateAcw = true)]
    public sealed class Header : global::Java.Lang.Object
    {
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/android/volley/Header", typeof(Header));

        internal new static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps existing Java Header objects. Being internal on a sealed class, it can only be
        /// used from this assembly.
        /// </summary>
        internal Header(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.volley']/class[@name='Header']/constructor[@name='Header' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [global::Android.Runtime.Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe Header(string p0, string p1) : base(IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // Returns early when a handle is already bound, so the Java object is made only once.
            if (Handle != IntPtr.Zero)
                return;

            // Both strings become JNI local references before the call. The finally block frees
            // them even if creation throws, so repeated construction does not fill the local
            // reference table.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
            IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString(p1);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_p0);
                __args[1] = new global::Java.Interop.JniArgumentValue(native_p1);
                // Allocates the Java object, binds it to this wrapper, then runs the two-string
                // Java constructor. This order registers the wrapper before the constructor runs.
                var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;Ljava/lang/String;)V", ((object)this).GetType(), __args);
                SetHandle(__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/class[@name='Header']/method[@name='getName' and count(parameter)=0]"
        public unsafe string Name
        {
            [global::Android.Runtime.Register("getName", "()Ljava/lang/String;", "")]
            get
            {
                const string __id = "getName.()Ljava/lang/String;";

                try
                {
                    // Nonvirtual call, since no subclass can override getName; the method runs
                    // exactly as declared on Header.
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
                    // Converts the returned Java string to a .NET string and releases its local
                    // reference. Every read crosses JNI and yields a new string.
                    return global::Android.Runtime.JNIEnv.GetString(__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/class[@name='Header']/method[@name='getValue' and count(parameter)=0]"
        public unsafe string Value
        {
            [global::Android.Runtime.Register("getValue", "()Ljava/lang/String;", "")]
            get
            {
                const string __id = "getValue.()Ljava/lang/String;";

                try
                {
                    // Same pattern as Name, applied to getValue.
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
                    return global::Android.Runtime.JNIEnv.GetString(__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

    }
}
