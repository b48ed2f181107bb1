/*
 * Wraps native interface pointers for managed code: each wrapper keeps its pointer in m_ip, and an
 * InterfaceItem records that pointer, a count, the interface type and a weak link back to the
 * wrapper. A static table keyed by native pointer is shared by every derived class, and subclasses
 * supply the typed QueryInterface and TryCast.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
    public abstract partial class ComObjectRoot
    {
        //*-----------------------------------------------------------*
        // method: DllImport
        //*-----------------------------------------------------------*
        [DllImport("SystemUtilities")]
        protected static extern uint AddRef(IntPtr ipI);
        [DllImport("SystemUtilities")]
        protected static extern uint Release(IntPtr ipI);
        [DllImport("SystemUtilities")]
        protected static extern int QueryInterface(IntPtr ipI, ref IID iid, out IntPtr ipNewI);

        //Class for all interface that object inherit.
        protected class InterfaceItem
        {
            public IntPtr m_ip;
            public int m_nRefCount;
            public Type typeOfInterface;
            /// <summary>
            /// The link is weak, so the item does not keep its wrapper alive.
            /// </summary>
            public System.WeakReference objWrapper;
            /// <summary>
            /// obj.m_ip must already be set, since it is copied here; the constructor also sets
            /// obj.m_item to this item and starts the count at 1.
            /// </summary>
            public InterfaceItem(Type type, ComObjectRoot obj)
            {
                this.m_ip = obj.m_ip;
                obj.m_item = this;
                this.m_nRefCount = 1;
                this.typeOfInterface = type;
                this.objWrapper = new WeakReference(obj);
            }
            private InterfaceItem() { }
        }
        /// <summary>
        /// The table is static, so every instance of every subclass shares it; one native pointer
        /// can map to several items.
        /// </summary>
        protected static Dictionary<IntPtr, List<InterfaceItem>> m_dicInterface2Object = new Dictionary<IntPtr, List<InterfaceItem>>();
        protected InterfaceItem m_item;

        public IntPtr m_ip = IntPtr.Zero;

        public abstract I QueryInterface<I>() where I : class;
        public abstract bool TryCast<I>() where I : class;
    }
}
