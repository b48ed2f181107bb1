/*
 * Wraps the Java Cache.Entry, a cached response record whose public Java fields hold the body
 * bytes, a header list and map, an ETag, and long timestamp and lifetime values. Every property
 * reads or writes the Java field through JNI on each access, so nothing is held on the managed
 * side and changes from either side are seen by the other. The object-typed setters turn the value
 * into a temporary Java reference, store it and then free the temporary. IsExpired and
 * RefreshNeeded ask the Java object, and their native callbacks let a managed subclass override
 * either check.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Android.Runtime;

namespace Com.Android.Volley
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.android.volley']/class[@name='Cache.Entry']"
    [global::Android.Runtime.Register("com/android/volley/Cache$Entry", DoNotGenerateAcw = true)]
    public class CacheEntry : global::Java.Lang.Object
    {
        /// <summary>
        /// Caches the Java class Cache$Entry, where the dollar sign is the JNI form of a nested
        /// class. Every field and method lookup below depends on this name being exact.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/android/volley/Cache$Entry", typeof(CacheEntry));

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.volley']/class[@name='Cache.Entry']/field[@name='allResponseHeaders' and count(parameter)=0]"
        [global::Android.Runtime.Register("allResponseHeaders")]
        public IList AllResponseHeaders
        {
            get
            {
                // Reads the List field and wraps it in a JavaList that takes over the returned
                // local reference. Each read makes a new wrapper over the same Java list.
                return global::Android.Runtime.JavaList.FromJniHandle(_members.InstanceFields.GetObjectValue("allResponseHeaders.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                // Converts the assigned list into a local Java reference. After SetValue the field
                // holds its own reference, so the temporary is deleted in the finally block.
                var native_value = global::Android.Runtime.JavaList.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("allResponseHeaders.Ljava/util/List;", this, new global::Java.Interop.JniObjectReference(native_value));
                }
                finally
                {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.volley']/class[@name='Cache.Entry']/field[@name='data' and count(parameter)=0]"
        [global::Android.Runtime.Register("data")]
        public IList<byte> Data
        {
            get
            {
                // '[B' is the JNI type of a Java byte array. The result is a JavaArray wrapper
                // over that array, not a managed byte[].
                return global::Android.Runtime.JavaArray<byte>.FromJniHandle(_members.InstanceFields.GetObjectValue("data.[B", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                // Same temporary-reference pattern as the header list setter, applied to the byte
                // array.
                var native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("data.[B", this, new global::Java.Interop.JniObjectReference(native_value));
                }
                finally
                {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.volley']/class[@name='Cache.Entry']/field[@name='etag' and count(parameter)=0]"
        [global::Android.Runtime.Register("etag")]
        public string Etag
        {
            get
            {
                // Returns the Java string as a .NET string and frees the local reference taken by
                // the field read.
                return global::Android.Runtime.JNIEnv.GetString(_members.InstanceFields.GetObjectValue("etag.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                // Each assignment makes a new Java string, and its local reference is freed once
                // the field holds the string.
                var native_value = global::Android.Runtime.JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("etag.Ljava/lang/String;", this, new global::Java.Interop.JniObjectReference(native_value));
                }
                finally
                {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.volley']/class[@name='Cache.Entry']/field[@name='lastModified' and count(parameter)=0]"
        [global::Android.Runtime.Register("lastModified")]
        public long LastModified
        {
            get
            {
                // 'J' is the JNI type code for a Java long, so this is a direct 64-bit field read
                // with no conversion.
                var __v = _members.InstanceFields.GetInt64Value("lastModified.J", this);
                return __v;
            }
            set
            {
                try
                {
                    // Primitive values go straight into the field, and no reference needs freeing
                    // afterwards.
                    _members.InstanceFields.SetValue("lastModified.J", this, value);
                }
                finally
                {
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.volley']/class[@name='Cache.Entry']/field[@name='responseHeaders' and count(parameter)=0]"
        [global::Android.Runtime.Register("responseHeaders")]
        public IDictionary ResponseHeaders
        {
            get
            {
                // Wraps the Map field in a JavaDictionary over the same Java map, which takes over
                // the local reference from the read.
                return global::Android.Runtime.JavaDictionary.FromJniHandle(_members.InstanceFields.GetObjectValue("responseHeaders.Ljava/util/Map;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                // Converts the dictionary into a temporary Java map reference, stores it, then
                // frees the temporary.
                var native_value = global::Android.Runtime.JavaDictionary.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("responseHeaders.Ljava/util/Map;", this, new global::Java.Interop.JniObjectReference(native_value));
                }
                finally
                {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.volley']/class[@name='Cache.Entry']/field[@name='serverDate' and count(parameter)=0]"
        [global::Android.Runtime.Register("serverDate")]
        public long ServerDate
        {
            get
            {
                // Read and written like LastModified, as a raw Java long.
                var __v = _members.InstanceFields.GetInt64Value("serverDate.J", this);
                return __v;
            }
            set
            {
                try
                {
                    _members.InstanceFields.SetValue("serverDate.J", this, value);
                }
                finally
                {
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.volley']/class[@name='Cache.Entry']/field[@name='softTtl' and count(parameter)=0]"
        [global::Android.Runtime.Register("softTtl")]
        public long SoftTtl
        {
            get
            {
                // Stored as its own Java long, apart from Ttl, so setting one never changes the
                // other.
                var __v = _members.InstanceFields.GetInt64Value("softTtl.J", this);
                return __v;
            }
            set
            {
                try
                {
                    _members.InstanceFields.SetValue("softTtl.J", this, value);
                }
                finally
                {
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.volley']/class[@name='Cache.Entry']/field[@name='ttl' and count(parameter)=0]"
        [global::Android.Runtime.Register("ttl")]
        public long Ttl
        {
            get
            {
                var __v = _members.InstanceFields.GetInt64Value("ttl.J", this);
                return __v;
            }
            set
            {
                try
                {
                    _members.InstanceFields.SetValue("ttl.J", this, value);
                }
                finally
                {
                }
            }
        }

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
        /// Wraps an existing Java Cache.Entry. It is protected so that subclasses can pass the
        /// handle through.
        /// </summary>
        protected CacheEntry(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.volley']/class[@name='Cache.Entry']/constructor[@name='Cache.Entry' and count(parameter)=0]"
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe CacheEntry() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // When Java created this object for a managed subclass, the handle is already bound
            // and no second Java object is made.
            if (Handle != IntPtr.Zero)
                return;

            try
            {

                // The constructor takes no arguments, so null is passed for the argument array.
                // The Java object is allocated and bound before its no-argument constructor runs.
                var __r = _members.InstanceMethods.StartCreateInstance("()V", ((object)this).GetType(), null);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Cached delegate for the isExpired callback, built on first use.
        /// </summary>
        static Delegate cb_isExpired;
#pragma warning disable 0169
        static Delegate GetIsExpiredHandler()
        {
            if (cb_isExpired == null)
                cb_isExpired = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsExpired);
            return cb_isExpired;
        }

        /// <summary>
        /// Called when Java invokes isExpired on a managed subclass. It finds the wrapper without
        /// taking ownership of its reference and returns the IsExpired property, so an override of
        /// the property answers Java too.
        /// </summary>
        static bool n_IsExpired(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Android.Volley.CacheEntry __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.CacheEntry>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsExpired;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/class[@name='Cache.Entry']/method[@name='isExpired' and count(parameter)=0]"
        public virtual unsafe bool IsExpired
        {
            [global::Android.Runtime.Register("isExpired", "()Z", "GetIsExpiredHandler")]
            get
            {
                const string __id = "isExpired.()Z";

                try
                {
                    // Virtual call that returns a Java boolean. The check itself runs in the Java
                    // class or a Java subclass.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
                    return __rm;
                }
                finally
                {
                }
            }
        }

        static Delegate cb_refreshNeeded;
#pragma warning disable 0169
        static Delegate GetRefreshNeededHandler()
        {
            if (cb_refreshNeeded == null)
                cb_refreshNeeded = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_RefreshNeeded);
            return cb_refreshNeeded;
        }

        /// <summary>
        /// Forwards Java calls of refreshNeeded to the managed virtual method, the same way
        /// n_IsExpired does.
        /// </summary>
        static bool n_RefreshNeeded(IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Android.Volley.CacheEntry __this = global::Java.Lang.Object.GetObject<global::Com.Android.Volley.CacheEntry>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.RefreshNeeded();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/class[@name='Cache.Entry']/method[@name='refreshNeeded' and count(parameter)=0]"
        [global::Android.Runtime.Register("refreshNeeded", "()Z", "GetRefreshNeededHandler")]
        public virtual unsafe bool RefreshNeeded()
        {
            const string __id = "refreshNeeded.()Z";

            try
            {
                // Asks the Java object on every call; the result is never cached on the managed
                // side.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
                return __rm;
            }
            finally
            {
            }
        }

    }
}
