/*
 * Wraps a Java helper through JNI so managed code can hand it a firmware byte array and read back
 * transfer data: a size, a whole-file checksum string, and a run of blocks, each returned as an
 * UpdateData. A caller builds UpdateDataHelper with the image, may call SetBlockSize and
 * SetOffset, and then reads NextData, which makes one Java call per read. Both classes work the
 * same way. A static JniPeerMembers table resolves the Java methods by "name.signature" strings,
 * and each member packs its arguments into a stack buffer before calling through it. UpdateData
 * also registers static callbacks so that Java calls to its methods reach overrides in managed
 * subclasses.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk.Update
{
    /// <summary>
    /// Managed peer of the Java helper class named in the attribute. DoNotGenerateAcw means no Java
    /// wrapper is produced for this class, so it binds to the existing Java type.
    /// </summary>
    [Register("ch/alrinor/sdk/update/UpdateDataHelper", DoNotGenerateAcw = true)]
    public sealed class UpdateDataHelper : Java.Lang.Object
    {
        /// <summary>
        /// One table for all instances. It finds the Java class once and caches method IDs under
        /// the "name.signature" strings used below, so each string must match the Java method
        /// exactly or the call fails when it runs.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("ch/alrinor/sdk/update/UpdateDataHelper", typeof(UpdateDataHelper));

        /// <summary>
        /// Raw JNI handle of the Java class, for other binding code in this assembly.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the base Java.Lang.Object which Java class and
        /// managed type this binding stands for, so it can tell this exact type from a managed
        /// subclass.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java object that already exists. transfer says whether this peer takes over the
        /// JNI reference it is given.
        /// </summary>
        internal UpdateDataHelper(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates the Java helper from the image. The base call with IntPtr.Zero makes a managed
        /// peer with no Java object yet, and the steps below create one.
        /// </summary>
        [Register(".ctor", "([B)V", "")]
        public unsafe UpdateDataHelper(byte[] firmware)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already attached to this peer, so a second
            // one is not created.
            if (Handle != IntPtr.Zero)
                return;

            // Copies the managed bytes into a new Java byte[] held as a local reference. The Java
            // constructor receives this array.
            IntPtr nativeFirmware = JNIEnv.NewArray(firmware);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeFirmware);
                // Creation runs in phases: Start obtains the Java object, SetHandle binds this
                // peer to it and takes over the local reference, and Finish completes the
                // constructor call with the same arguments. Finish relies on the handle already
                // being set.
                JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("([B)V", GetType(), args);
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("([B)V", this, args);
            }
            finally
            {
                // There is a Java array to copy back and release only when firmware was non-null.
                // The copy writes any change the Java side made to its array back into the
                // caller's array.
                if (firmware != null)
                {
                    JNIEnv.CopyArray(nativeFirmware, firmware);
                    JNIEnv.DeleteLocalRef(nativeFirmware);
                }
                // Keeps the managed array reachable until the JNI work that used it is done.
                GC.KeepAlive(firmware);
            }
        }

        /// <summary>
        /// Read from the Java object on every access and never cached. The Java string is turned
        /// into a managed string, and its local reference is released.
        /// </summary>
        public unsafe string CrcWholeFileData
        {
            [Register("getCrcWholeFileData", "()Ljava/lang/String;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getCrcWholeFileData.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Each read makes a new getNextData call; nothing is cached. The Java result is wrapped as
        /// an UpdateData peer that takes over the local reference.
        /// </summary>
        public unsafe UpdateData NextData
        {
            [Register("getNextData", "()Lch/alrinor/sdk/update/UpdateDataHelper$UpdateData;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getNextData.()Lch/alrinor/sdk/update/UpdateDataHelper$UpdateData;", this, null);
                return Java.Lang.Object.GetObject<UpdateData>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Read from the Java object on each access as a JNI int.
        /// </summary>
        public unsafe int RealFilesize
        {
            [Register("getRealFilesize", "()I", "")]
            get
            {
                return _members.InstanceMethods.InvokeAbstractInt32Method("getRealFilesize.()I", this, null);
            }
        }

        /// <summary>
        /// The value is not checked on the managed side; it goes to Java as a JNI int.
        /// </summary>
        [Register("setBlockSize", "(I)V", "")]
        public unsafe void SetBlockSize(int blockSize)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(blockSize);
            _members.InstanceMethods.InvokeAbstractVoidMethod("setBlockSize.(I)V", this, args);
        }

        /// <summary>
        /// Passes the offset to Java's setOffset unchecked. Note the capital O, unlike UpdateData's
        /// setoffset.
        /// </summary>
        [Register("setOffset", "(I)V", "")]
        public unsafe void SetOffset(int offset)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(offset);
            _members.InstanceMethods.InvokeAbstractVoidMethod("setOffset.(I)V", this, args);
        }

        /// <summary>
        /// Peer of the Java nested class. Unlike the sealed helper, its members are virtual and
        /// each has a registered callback, so a managed subclass can override them and Java calls
        /// will reach the override.
        /// </summary>
        [Register("ch/alrinor/sdk/update/UpdateDataHelper$UpdateData", DoNotGenerateAcw = true)]
        public class UpdateData : Java.Lang.Object
        {
            private static readonly JniPeerMembers _members = new XAPeerMembers("ch/alrinor/sdk/update/UpdateDataHelper$UpdateData", typeof(UpdateData));

            /// <summary>
            /// One callback delegate per overridable Java method. Each is built on first use by its
            /// Get...Handler method and then kept in a static field, so it stays reachable while
            /// Java may call it.
            /// </summary>
            private static Delegate cb_getCrc;
            private static Delegate cb_setCrc_I;
            private static Delegate cb_getCrcStr;
            private static Delegate cb_getDataLength;
            private static Delegate cb_getDataLengthStr;
            private static Delegate cb_getOffset;
            private static Delegate cb_getOffsetStr;
            private static Delegate cb_getBlock;
            private static Delegate cb_setBlock_arrayB;
            private static Delegate cb_setDatalength_I;
            private static Delegate cb_setoffset_I;

            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Wraps an existing Java object, as when NextData returns one.
            /// </summary>
            protected UpdateData(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a Java UpdateData tied to the given helper instance.
            /// </summary>
            [Register(".ctor", "(Lch/alrinor/sdk/update/UpdateDataHelper;)V", "")]
            public unsafe UpdateData(UpdateDataHelper owner)
                : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // The JNI signature is built from the enclosing type's Java name. For
                // UpdateDataHelper it becomes "(Lch/alrinor/sdk/update/UpdateDataHelper;)V", the
                // same signature as in the Register attribute.
                string signature = "(L" + JNIEnv.GetJniName(GetType().DeclaringType) + ";)V";
                if (Handle != IntPtr.Zero)
                    return;

                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    // A null owner is passed to Java as a null reference.
                    args[0] = new JniArgumentValue(owner == null ? IntPtr.Zero : owner.Handle);
                    JniObjectReference instance = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                    SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance(signature, this, args);
                }
                finally
                {
                    // Keeps owner reachable so the handle read from it stays valid through the JNI
                    // calls above.
                    GC.KeepAlive(owner);
                }
            }

            /// <summary>
            /// Each handler getter builds its callback once and returns the same delegate
            /// afterwards. Its name is the third argument of the Register attribute on the matching
            /// member, which is how the Java method is linked to it.
            /// </summary>
            private static Delegate GetGetCrcHandler()
            {
                if (cb_getCrc == null)
                    cb_getCrc = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetCrc));
                return cb_getCrc;
            }

            /// <summary>
            /// Runs when Java calls getCrc. It finds the managed peer for the Java object without
            /// taking over Java's reference and returns its Crc, which may be a subclass override.
            /// </summary>
            private static int n_GetCrc(IntPtr jnienv, IntPtr nativeThis)
            {
                UpdateData self = Java.Lang.Object.GetObject<UpdateData>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
                return self.Crc;
            }

            private static Delegate GetSetCrc_IHandler()
            {
                if (cb_setCrc_I == null)
                    cb_setCrc_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_V(n_SetCrc_I));
                return cb_setCrc_I;
            }

            /// <summary>
            /// Runs when Java calls setCrc and forwards the value to the managed Crc setter, which
            /// may be overridden.
            /// </summary>
            private static void n_SetCrc_I(IntPtr jnienv, IntPtr nativeThis, int crc)
            {
                UpdateData self = Java.Lang.Object.GetObject<UpdateData>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
                self.Crc = crc;
            }

            /// <summary>
            /// Both accessors call the Java methods virtually, so an override in a Java subclass is
            /// honoured as well.
            /// </summary>
            public virtual unsafe int Crc
            {
                [Register("getCrc", "()I", "GetGetCrcHandler")]
                get
                {
                    return _members.InstanceMethods.InvokeVirtualInt32Method("getCrc.()I", this, null);
                }
                [Register("setCrc", "(I)V", "GetSetCrc_IHandler")]
                set
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod("setCrc.(I)V", this, args);
                }
            }

            private static Delegate GetGetCrcStrHandler()
            {
                if (cb_getCrcStr == null)
                    cb_getCrcStr = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetCrcStr));
                return cb_getCrcStr;
            }

            /// <summary>
            /// Turns the managed string into a new Java string and returns that local reference to
            /// the Java caller.
            /// </summary>
            private static IntPtr n_GetCrcStr(IntPtr jnienv, IntPtr nativeThis)
            {
                UpdateData self = Java.Lang.Object.GetObject<UpdateData>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.NewString(self.CrcStr);
            }

            public virtual unsafe string CrcStr
            {
                [Register("getCrcStr", "()Ljava/lang/String;", "GetGetCrcStrHandler")]
                get
                {
                    JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getCrcStr.()Ljava/lang/String;", this, null);
                    return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            private static Delegate GetGetDataLengthHandler()
            {
                if (cb_getDataLength == null)
                    cb_getDataLength = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetDataLength));
                return cb_getDataLength;
            }

            /// <summary>
            /// Java callback for getDataLength. It forwards to the managed property, which may be
            /// overridden.
            /// </summary>
            private static int n_GetDataLength(IntPtr jnienv, IntPtr nativeThis)
            {
                UpdateData self = Java.Lang.Object.GetObject<UpdateData>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
                return self.DataLength;
            }

            /// <summary>
            /// Read only from the managed side. The Java setter is exposed separately as
            /// SetDatalength.
            /// </summary>
            public virtual unsafe int DataLength
            {
                [Register("getDataLength", "()I", "GetGetDataLengthHandler")]
                get
                {
                    return _members.InstanceMethods.InvokeVirtualInt32Method("getDataLength.()I", this, null);
                }
            }

            private static Delegate GetGetDataLengthStrHandler()
            {
                if (cb_getDataLengthStr == null)
                    cb_getDataLengthStr = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetDataLengthStr));
                return cb_getDataLengthStr;
            }

            private static IntPtr n_GetDataLengthStr(IntPtr jnienv, IntPtr nativeThis)
            {
                UpdateData self = Java.Lang.Object.GetObject<UpdateData>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.NewString(self.DataLengthStr);
            }

            public virtual unsafe string DataLengthStr
            {
                [Register("getDataLengthStr", "()Ljava/lang/String;", "GetGetDataLengthStrHandler")]
                get
                {
                    JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getDataLengthStr.()Ljava/lang/String;", this, null);
                    return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            private static Delegate GetGetOffsetHandler()
            {
                if (cb_getOffset == null)
                    cb_getOffset = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetOffset));
                return cb_getOffset;
            }

            /// <summary>
            /// Java callback for getOffset. It returns the managed Offset, which may be overridden.
            /// </summary>
            private static int n_GetOffset(IntPtr jnienv, IntPtr nativeThis)
            {
                UpdateData self = Java.Lang.Object.GetObject<UpdateData>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
                return self.Offset;
            }

            /// <summary>
            /// Read only from the managed side. Writing goes through Setoffset.
            /// </summary>
            public virtual unsafe int Offset
            {
                [Register("getOffset", "()I", "GetGetOffsetHandler")]
                get
                {
                    return _members.InstanceMethods.InvokeVirtualInt32Method("getOffset.()I", this, null);
                }
            }

            private static Delegate GetGetOffsetStrHandler()
            {
                if (cb_getOffsetStr == null)
                    cb_getOffsetStr = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetOffsetStr));
                return cb_getOffsetStr;
            }

            private static IntPtr n_GetOffsetStr(IntPtr jnienv, IntPtr nativeThis)
            {
                UpdateData self = Java.Lang.Object.GetObject<UpdateData>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.NewString(self.OffsetStr);
            }

            public virtual unsafe string OffsetStr
            {
                [Register("getOffsetStr", "()Ljava/lang/String;", "GetGetOffsetStrHandler")]
                get
                {
                    JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getOffsetStr.()Ljava/lang/String;", this, null);
                    return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            private static Delegate GetGetBlockHandler()
            {
                if (cb_getBlock == null)
                    cb_getBlock = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetBlock));
                return cb_getBlock;
            }

            /// <summary>
            /// Calls GetBlock, or its override, and hands the bytes back to Java as a new byte[]
            /// local reference.
            /// </summary>
            private static IntPtr n_GetBlock(IntPtr jnienv, IntPtr nativeThis)
            {
                UpdateData self = Java.Lang.Object.GetObject<UpdateData>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.NewArray(self.GetBlock());
            }

            /// <summary>
            /// Returns the Java block as a managed byte[] and releases the local reference.
            /// </summary>
            [Register("getBlock", "()[B", "GetGetBlockHandler")]
            public virtual unsafe byte[] GetBlock()
            {
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getBlock.()[B", this, null);
                return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
            }

            private static Delegate GetSetBlock_arrayBHandler()
            {
                if (cb_setBlock_arrayB == null)
                    cb_setBlock_arrayB = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetBlock_arrayB));
                return cb_setBlock_arrayB;
            }

            /// <summary>
            /// Reads the Java array into managed bytes and runs SetBlock or its override. It then
            /// writes the bytes back, so changes made in managed code reach the Java caller's
            /// array. A null Java array skips the write-back.
            /// </summary>
            private static void n_SetBlock_arrayB(IntPtr jnienv, IntPtr nativeThis, IntPtr nativeBlock)
            {
                UpdateData self = Java.Lang.Object.GetObject<UpdateData>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
                byte[] block = (byte[])JNIEnv.GetArray(nativeBlock, JniHandleOwnership.DoNotTransfer, typeof(byte));
                self.SetBlock(block);
                if (block != null)
                    JNIEnv.CopyArray(block, nativeBlock);
            }

            [Register("setBlock", "([B)V", "GetSetBlock_arrayBHandler")]
            public virtual unsafe void SetBlock(byte[] block)
            {
                // Same round trip as the helper constructor: the bytes go out as a new Java array,
                // come back into block after the call, and the local reference is released. A null
                // block skips both steps.
                IntPtr nativeBlock = JNIEnv.NewArray(block);
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(nativeBlock);
                    _members.InstanceMethods.InvokeVirtualVoidMethod("setBlock.([B)V", this, args);
                }
                finally
                {
                    if (block != null)
                    {
                        JNIEnv.CopyArray(nativeBlock, block);
                        JNIEnv.DeleteLocalRef(nativeBlock);
                    }
                    GC.KeepAlive(block);
                }
            }

            private static Delegate GetSetDatalength_IHandler()
            {
                if (cb_setDatalength_I == null)
                    cb_setDatalength_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_V(n_SetDatalength_I));
                return cb_setDatalength_I;
            }

            /// <summary>
            /// Java callback for setDatalength. It forwards to the managed method, which may be
            /// overridden.
            /// </summary>
            private static void n_SetDatalength_I(IntPtr jnienv, IntPtr nativeThis, int dataLength)
            {
                UpdateData self = Java.Lang.Object.GetObject<UpdateData>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
                self.SetDatalength(dataLength);
            }

            /// <summary>
            /// The lowercase l in the registered name "setDatalength" must match the Java method
            /// exactly.
            /// </summary>
            [Register("setDatalength", "(I)V", "GetSetDatalength_IHandler")]
            public virtual unsafe void SetDatalength(int dataLength)
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(dataLength);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setDatalength.(I)V", this, args);
            }

            private static Delegate GetSetoffset_IHandler()
            {
                if (cb_setoffset_I == null)
                    cb_setoffset_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_V(n_Setoffset_I));
                return cb_setoffset_I;
            }

            /// <summary>
            /// Java callback for setoffset. It forwards to the managed Setoffset, which may be
            /// overridden.
            /// </summary>
            private static void n_Setoffset_I(IntPtr jnienv, IntPtr nativeThis, int offset)
            {
                UpdateData self = Java.Lang.Object.GetObject<UpdateData>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
                self.Setoffset(offset);
            }

            /// <summary>
            /// The Java name here is setoffset with a lowercase o, unlike the helper's setOffset.
            /// The registered string must keep that spelling.
            /// </summary>
            [Register("setoffset", "(I)V", "GetSetoffset_IHandler")]
            public virtual unsafe void Setoffset(int offset)
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(offset);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setoffset.(I)V", this, args);
            }
        }
    }
}
