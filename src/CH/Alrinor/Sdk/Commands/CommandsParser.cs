/*
 * Wraps the Java parser for command definitions, which is created from a stream. The constructor
 * hands the managed stream to Java as an input stream, and after that the wrapper is a plain
 * reference to the Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Commands
{
    /// <summary>
    /// Sealed, so there is no managed subclass or invoker, and every wrapper stands for exactly
    /// this Java class.
    /// </summary>
    [global::Android.Runtime.Register ("ch/alrinor/sdk/commands/CommandsParser", DoNotGenerateAcw=true)]
    public sealed class CommandsParser : global::Java.Lang.Object
    {
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; } 
        }

        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; } 
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; } 
        }


        /// <summary>
        /// Wraps an existing Java parser handle instead of creating a new parser.
        /// </summary>
        internal CommandsParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk.commands']/class[@name='CommandsParser']/constructor[@name='CommandsParser' and count(parameter)=1 and parameter[1][@type='java.io.InputStream']]"
        [Register (".ctor", "(Ljava/io/InputStream;)V", "")]
        public unsafe CommandsParser (global::System.IO.Stream p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Non-zero when an existing Java object is being attached, in which case no new parser
            // is created.
            if (Handle != IntPtr.Zero)
                return;

            // InputStreamAdapter presents the managed stream to Java as an InputStream. Its local
            // reference is deleted after construction, and KeepAlive keeps p0 reachable until the
            // Java constructor has returned.
            var native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/io/InputStream;)V", ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/io/InputStream;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                global::System.GC.KeepAlive (p0);
            }
        }

        static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/commands/CommandsParser", typeof (CommandsParser));
    }
}
