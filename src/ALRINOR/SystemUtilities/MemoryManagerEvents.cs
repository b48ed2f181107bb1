using System;

namespace ALRINOR.SystemUtilities
{
    public abstract class MemoryManagerEvents
    {
        protected MemoryManagerEvents()
        {
        }

        //Defines the delegates used in this namespace
        public delegate void MemoryLowEventHandler(StorageType storageType, Int64 memoryLeft);
    }
}
