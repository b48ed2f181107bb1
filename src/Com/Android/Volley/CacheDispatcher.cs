/*
 * Binds a Java thread class so .NET code can create it and stop it. The constructor hands four
 * Java object handles to the Java constructor, and Quit forwards to the Java quit method. The
 * n_Quit callback lets a Java call to quit reach a .NET override. Every JNI lookup goes through
 * the single static _members table built for com/android/volley/CacheDispatcher.
 */
using System;
using Com.Android.Volley;
using Android.Runtime;
using Java.Interop;
using Java.Util.Concurrent;

namespace Com.Android.Volley
{
    [global::Android.Runtime.Register("com/android/volley/CacheDispatcher", DoNotGenerateAcw = true)]
    public class CacheDispatcher : Java.Lang.Thread
    {
        /// <summary>
        /// Every property and JNI call in this class goes through this one table, which resolves
        /// members by the JNI signature strings below; those strings must match the Java class
        /// exactly.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/android/volley/CacheDispatcher", typeof(global::Com.Android.Volley.CacheDispatcher));

        internal static new global::System.IntPtr class_ref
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

        protected override global::System.IntPtr ThresholdClass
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

        protected CacheDispatcher(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register(".ctor", "(Ljava/util/concurrent/BlockingQueue;Ljava/util/concurrent/BlockingQueue;Lcom/android/volley/Cache;Lcom/android/volley/ResponseDelivery;)V", "")]
        public unsafe CacheDispatcher(IBlockingQueue p0, IBlockingQueue p1, ICache p2, IResponseDelivery p3) : base(((global::System.IntPtr)0), global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {

            // A handle that is already set means the Java side created this object and is
            // activating its .NET peer, so calling the Java constructor again would make a second
            // object.
            if (((global::Java.Lang.Object)this).Handle != global::System.IntPtr.Zero)
                return;

            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                // A null argument becomes a zero handle, which Java receives as null.
                __args[0] = new JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                __args[1] = new JniArgumentValue((p1 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                __args[2] = new JniArgumentValue((p2 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p2).Handle);
                __args[3] = new JniArgumentValue((p3 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p3).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/util/concurrent/BlockingQueue;Ljava/util/concurrent/BlockingQueue;Lcom/android/volley/Cache;Lcom/android/volley/ResponseDelivery;)V", ((global::System.Object)this).GetType(), __args);
                // The returned local reference is handed to this wrapper, which owns it from here
                // on; FinishCreateInstance then completes construction with the same arguments.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/util/concurrent/BlockingQueue;Ljava/util/concurrent/BlockingQueue;Lcom/android/volley/Cache;Lcom/android/volley/ResponseDelivery;)V", this, __args);
            }
            finally
            {
                // Keeps the argument wrappers reachable until the JNI calls finish, so their
                // handles aren't released while Java still reads them.
                global::System.GC.KeepAlive(p0);
                global::System.GC.KeepAlive(p1);
                global::System.GC.KeepAlive(p2);
                global::System.GC.KeepAlive(p3);
            }
        }

        static Delegate cb_quit;

        static Delegate GetQuitHandler()
        {
            // The delegate is created once and kept in a static field, so the same one is reused
            // and isn't collected while Java can still call it.
            if (cb_quit == null)
                cb_quit = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V)n_Quit);
            return cb_quit;
        }

        /// <summary>
        /// Entry point when Java calls quit on an instance that has a .NET peer. DoNotTransfer
        /// leaves the handle's ownership with the caller, and the call goes through the virtual
        /// Quit so a .NET override runs.
        /// </summary>
        static void n_Quit(global::System.IntPtr jnienv, global::System.IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.CacheDispatcher>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Quit();
        }

        [global::Android.Runtime.Register("quit", "()V", "GetQuitHandler")]
        public virtual unsafe void Quit()
        {
            try
            {
                _members.InstanceMethods.InvokeVirtualVoidMethod("quit.()V", this, null);
            }
            finally
            {
            }
        }
    }

}
