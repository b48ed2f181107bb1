/*
 * Binds a sealed Java connection manager built from a WifiManager and a Context; every C# member
 * forwards straight to the Java method with the same name. Because the class is sealed, its
 * Register attributes name no handler, so Java never calls back into C# for these members. Calls
 * go through the abstract-method path of the base declaration, which runs the Java object's own
 * implementation. Arguments cross as JNI references: the string and array ones are released after
 * each call, and a C# array is copied back after the call.
 */
using System;
using Android.Content;
using Android.Net.Wifi;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Connection {
    // Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk.connection']/class[@name='APConnectionManager']"
    [global::Android.Runtime.Register ("ch/alrinor/sdk/connection/APConnectionManager", DoNotGenerateAcw=true)]
    public sealed class APConnectionManager : global::CH.Alrinor.Sdk.Connection.BaseConnectionManager {
        // Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.connection']/class[@name='APConnectionManager']/constructor[@name='APConnectionManager' and count(parameter)=2 and parameter[1][@type='android.net.wifi.WifiManager'] and parameter[2][@type='android.content.Context']]"
        [Register (".ctor", "(Landroid/net/wifi/WifiManager;Landroid/content/Context;)V", "")]
        public unsafe APConnectionManager (WifiManager? p0, Context? p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A Java object already bound to this instance means construction is skipped.
            if (Handle != IntPtr.Zero)
                return;

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // Null for either argument is passed to Java as a null reference.
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                // Creates the Java object with the (WifiManager, Context) constructor; the
                // signature key must match that constructor.
                JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Landroid/net/wifi/WifiManager;Landroid/content/Context;)V", this.GetType (), __args);
                // This instance takes over the local reference and must have its handle before
                // FinishCreateInstance.
                SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/net/wifi/WifiManager;Landroid/content/Context;)V", this, __args);
            } finally {
                // Keeps both arguments reachable until the Java constructor has used their
                // handles.
                GC.KeepAlive (p0);
                GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.connection']/class[@name='APConnectionManager']/method[@name='checkConnectionMethodsAvailable' and count(parameter)=0]"
        [Register ("checkConnectionMethodsAvailable", "()Z", "")]
        public unsafe override bool CheckConnectionMethodsAvailable ()
        {
            try {
                // The Java boolean result is returned unchanged.
                bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("checkConnectionMethodsAvailable.()Z", this, null);
                return __rm;
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.connection']/class[@name='APConnectionManager']/method[@name='connect' and count(parameter)=0]"
        [Register ("connect", "()V", "")]
        public unsafe override void Connect ()
        {
            try {
                // Runs synchronously: returns when the Java connect returns or throws.
                _members.InstanceMethods.InvokeAbstractVoidMethod ("connect.()V", this, null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.connection']/class[@name='APConnectionManager']/method[@name='connectToDevice' and count(parameter)=0]"
        [Register ("connectToDevice", "()V", "")]
        protected unsafe override void ConnectToDevice ()
        {
            // Protected, so only code in derived types can reach it; since the class is sealed, in
            // practice that leaves the base type's code.
            try {
                _members.InstanceMethods.InvokeAbstractVoidMethod ("connectToDevice.()V", this, null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.connection']/class[@name='APConnectionManager']/method[@name='enableFunctionality' and count(parameter)=0]"
        [Register ("enableFunctionality", "()V", "")]
        public unsafe override void EnableFunctionality ()
        {
            try {
                // Forwards to Java enableFunctionality, which takes no arguments and returns
                // nothing.
                _members.InstanceMethods.InvokeAbstractVoidMethod ("enableFunctionality.()V", this, null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.connection']/class[@name='APConnectionManager']/method[@name='findAvailableDevices' and count(parameter)=0]"
        [Register ("findAvailableDevices", "()V", "")]
        public unsafe override void FindAvailableDevices ()
        {
            try {
                // Forwards to Java findAvailableDevices, which takes no arguments and returns
                // nothing.
                _members.InstanceMethods.InvokeAbstractVoidMethod ("findAvailableDevices.()V", this, null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.connection']/class[@name='APConnectionManager']/method[@name='setConnectionParameters' and count(parameter)=1 and parameter[1][@type='java.lang.Object...']]"
        [Register ("setConnectionParameters", "([Ljava/lang/Object;)V", "")]
        public unsafe override void SetConnectionParameters (params global::Java.Lang.Object[]? p0)
        {
            // Builds a Java Object[] that refers to the same Java objects as p0's elements, not
            // copies of them.
            IntPtr native_p0 = JNIEnv.NewArray<global::Java.Lang.Object>(p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                // The array is passed as a single argument, matching Java's varargs Object...
                // parameter.
                _members.InstanceMethods.InvokeAbstractVoidMethod ("setConnectionParameters.([Ljava/lang/Object;)V", this, __args);
            } finally {
                // Runs even if the Java call throws, and only for a non-null p0.
                if (p0 != null) {
                    // Copies element references back, so if the Java side replaces an element, p0
                    // then holds the new one. For example, p0 = {a, b} with Java storing c at
                    // index 1 leaves p0 = {a, c}.
                    JNIEnv.CopyArray<global::Java.Lang.Object>(native_p0, p0);
                    JNIEnv.DeleteLocalRef (native_p0);
                }
                // Keeps p0 and its elements reachable until the call has used their handles.
                GC.KeepAlive (p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.connection']/class[@name='APConnectionManager']/method[@name='stopDiscovery' and count(parameter)=0]"
        [Register ("stopDiscovery", "()V", "")]
        public unsafe override void StopDiscovery ()
        {
            try {
                // Forwards to Java stopDiscovery, which takes no arguments and returns nothing.
                _members.InstanceMethods.InvokeAbstractVoidMethod ("stopDiscovery.()V", this, null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.connection']/class[@name='APConnectionManager']/method[@name='stopScan' and count(parameter)=0]"
        [Register ("stopScan", "()V", "")]
        public unsafe override void StopScan ()
        {
            try {
                // Forwards to Java stopScan, which takes no arguments and returns nothing.
                _members.InstanceMethods.InvokeAbstractVoidMethod ("stopScan.()V", this, null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk.connection']/class[@name='APConnectionManager']/method[@name='verifyConnection' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("verifyConnection", "(Ljava/lang/String;)Z", "")]
        public unsafe override bool VerifyConnection (string? p0)
        {
            // Java copy of p0, released in the finally block.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                // The boolean result of the Java check is returned unchanged.
                bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("verifyConnection.(Ljava/lang/String;)Z", this, __args);
                return __rm;
            } finally {
                // Releases the string even when the Java call throws.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }
        /// <summary>
        /// Internal, so only this assembly and the runtime can wrap an existing Java object of this
        /// class.
        /// </summary>
        internal APConnectionManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Resolves the Java class and the members called above by their name.signature keys.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/connection/APConnectionManager", typeof (APConnectionManager));

        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // Gives the base class this type's own member table.
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            // Reports this type's own Java class to the base class, which compares it with the
            // runtime type.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }
    }
}
