/*
 * Exposes the Java library's build constants as .NET constants and binds the class itself. Because
 * the values are C# consts, they are copied into calling code when it compiles, and reading them
 * makes no JNI call. The constructor and the peer properties are used only to create or wrap an
 * actual Java instance of the class, and all of them resolve through the static _members table.
 */
using System;
using Java.Lang;
using Android.Runtime;

namespace Com.Android.Volley
{
    /// <summary>
    /// Automatically generated file. DO NOT MODIFY
    /// </summary>
    [global::Android.Runtime.Register("com/android/volley/BuildConfig", DoNotGenerateAcw = true)]
    public sealed class BuildConfig : Java.Lang.Object
    {
        /// <java-name>
        /// APPLICATION_ID
        /// </java-name>
        [Register("APPLICATION_ID")]
        [global::System.CodeDom.Compiler.GeneratedCode("classgen", "0.11")]
        public const global::System.String ApplicationId = "com.android.volley";
        /// <java-name>
        /// BUILD_TYPE
        /// </java-name>
        [Register("BUILD_TYPE")]
        [global::System.CodeDom.Compiler.GeneratedCode("classgen", "0.11")]
        public const global::System.String BuildType = "release";
        /// <java-name>
        /// DEBUG
        /// </java-name>
        [Register("DEBUG")]
        [global::System.CodeDom.Compiler.GeneratedCode("classgen", "0.11")]
        public const global::System.Boolean Debug = false;
        /// <java-name>
        /// FLAVOR
        /// </java-name>
        [Register("FLAVOR")]
        [global::System.CodeDom.Compiler.GeneratedCode("classgen", "0.11")]
        public const global::System.String Flavor = "";
        /// <java-name>
        /// VERSION_CODE
        /// </java-name>
        [Register("VERSION_CODE")]
        [global::System.CodeDom.Compiler.GeneratedCode("classgen", "0.11")]
        public const global::System.Int32 VersionCode = 1;
        /// <java-name>
        /// VERSION_NAME
        /// </java-name>
        [Register("VERSION_NAME")]
        [global::System.CodeDom.Compiler.GeneratedCode("classgen", "0.11")]
        public const global::System.String VersionName = "1.0";
        /// <summary>
        /// Bound to the Java no-argument constructor. When a Java-created instance is being
        /// wrapped, the handle is already set, so no new Java object is made.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe BuildConfig() : base(((global::System.IntPtr)0), global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {

            if (((global::Java.Lang.Object)this).Handle != global::System.IntPtr.Zero)
                return;

            try
            {
                // The constructor takes no arguments, so a null argument pointer is passed to both
                // the start and finish calls with the "()V" signature.
                var __r = _members.InstanceMethods.StartCreateInstance("()V", ((global::System.Object)this).GetType(), null);
                // The new local reference is handed to this wrapper, which owns it from here on.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            finally
            {
            }
        }

        /// <java-name>
        /// class
        /// </java-name>

        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Android.Tools.BootstrapTasks", "1.0.0.0")]
        internal static new global::System.IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// This field is declared after class_ref, yet it is still set before any static member
        /// reads it, because static field initializers run when the type is first used.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/android/volley/BuildConfig", typeof(global::Com.Android.Volley.BuildConfig));

        /// <summary>
        /// Wraps an existing Java handle; the transfer value decides whether the wrapper takes over
        /// that reference. It is internal, so code outside this assembly gets an instance only
        /// through the public constructor or the runtime.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Android.Tools.BootstrapTasks", "1.0.0.0")]
        internal BuildConfig(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
    		: base(javaReference, transfer)
    	{
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Android.Tools.BootstrapTasks", "1.0.0.0")]
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType name the Java class and the .NET type where this
        /// binding sits. The base class uses them to choose between virtual and non-virtual Java
        /// calls.
        /// </summary>
        protected override global::System.IntPtr ThresholdClass
        {
            [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Android.Tools.BootstrapTasks", "1.0.0.0")]
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override global::System.Type ThresholdType
        {
            [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Android.Tools.BootstrapTasks", "1.0.0.0")]
            get
            {
                return _members.ManagedPeerType;
            }
        }

    }
}
