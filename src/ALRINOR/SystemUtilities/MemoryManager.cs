/*
 * Reports free bytes for a path or storage kind through Android StatFs, and can run a background
 * Java thread that polls internal and external storage and raises OnMemoryLowEvent. Access goes
 * through the lazily created Instance, and storage paths come from SysUtil, with the SD card
 * preferred over USB storage on the external side. The loop started by StartMemoryMonitoring calls
 * ManageLowMemoryEvent for each storage kind. That method picks a minimum repeat interval from the
 * free-space tier and throttles events with per-storage timestamps.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.OS;

namespace ALRINOR.SystemUtilities
{
    public class MemoryManager : IMemoryManager, IMemoryManagerEvents
    {
        public event MemoryManagerEvents.MemoryLowEventHandler OnMemoryLowEvent;

        /// <summary>
        /// Thresholds in bytes, where 50 * 1024 * 1024 is 52 428 800; the five values bound the
        /// tiers in ManageLowMemoryEvent.
        /// </summary>
        public const Int32 MEMORY_LIMIT50 = 50 * 1024 * 1024;
        public const Int32 MEMORY_LIMIT100 = 100 * 1024 * 1024;
        public const Int32 MEMORY_LIMIT150 = 150 * 1024 * 1024;
        public const Int32 MEMORY_LIMIT200 = 200 * 1024 * 1024;
        public const Int32 MEMORY_LIMIT250 = 250 * 1024 * 1024;

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// dt to control sends of OnMemoryLowEvent for internal storage
        /// </summary>
        private DateTime m_dtLastInternalEventSent;

        /// <summary>
        /// dt to control sends of OnMemoryLowEvent for external storage
        /// </summary>
        private DateTime m_dtLastExternalEventSent;

        /// <summary>
        /// string to contain the path to the DocumentObject folder
        /// </summary>
        private string m_strInternalStoragePath;

        /// <summary>
        /// thread object to manage the low memory manager
        /// </summary>
        private Java.Lang.Thread m_memoryChecker;

        /// <summary>
        /// variable used to stop low memory loop manager
        /// </summary>
        private Boolean m_bIsCheckMemoryLoopRunning;

        /// <summary>
        /// True when either medium is present; this is what lets AvailableExternalMemory return a
        /// real value instead of -1.
        /// </summary>
        public bool IsExternalStorageAvailable
        {
            get
            {
                return SysUtil.IsExternalStorageAvailable(StorageMedium.SD_Card)
                        || SysUtil.IsExternalStorageAvailable(StorageMedium.USB_Storage);
            }
        }

        public bool IsCheckMemoryLoopRunning
        {
            get
            {
                return m_bIsCheckMemoryLoopRunning;
            }
            set
            {
                m_bIsCheckMemoryLoopRunning = value;
            }
        }

        /// <summary>
        /// -1 signals that no external medium is present; ManageLowMemoryEvent ignores negative
        /// values, so no event fires for absent storage.
        /// </summary>
        private Int64 AvailableExternalMemory
        {
            get
            {
                if (IsExternalStorageAvailable)
                {
                    return AvailableMemory(this.ExternalStoragePath);
                }

                return -1;
            }
        }

        private Int64 AvailableInternalMemory
        {
            get
            {
                return AvailableMemory(this.InternalStoragePath);
            }
        }

        /// <summary>
        /// The SD card wins when both media are present, and the result is an empty string when
        /// neither is; the separator is appended to both found paths.
        /// </summary>
        public String ExternalStoragePath
        {
            get
            {
                string path = "";

                if (SysUtil.IsExternalStorageAvailable(StorageMedium.SD_Card))
                {
                    path = SysUtil.GetExternalStoragePath(StorageMedium.SD_Card) + Path.DirectorySeparatorChar;
                }
                else if(SysUtil.IsExternalStorageAvailable(StorageMedium.USB_Storage))
                {
                    path = SysUtil.GetExternalStoragePath(StorageMedium.USB_Storage) + Path.DirectorySeparatorChar;
                }

                return path;
            }
        }

        private static MemoryManager m_instance;        
        public static IMemoryManager Instance
        {
            get
            {
                // The first access creates the instance and stores it, and later accesses return
                // that stored instance.
                var result = m_instance ?? new MemoryManager();
                m_instance = result;
                return result;
            }
        }

        /// <summary>
        /// CTOR
        /// </summary>
        private MemoryManager()
        {
        }

        private string InternalStoragePath
        {
            get
            {
                // Read from SysUtil once and cached, so later changes to ApplicationDataFolder are
                // not picked up.
                if (m_strInternalStoragePath == null)
                {
                    m_strInternalStoragePath = SysUtil.ApplicationDataFolder;
                }

                return m_strInternalStoragePath;
            }
        }

        /// <summary>
        /// Invokes the OnMemoryLowEvent event
        /// </summary>
        /// <param name="memoryLeft"></param>
        protected virtual void InvokeOnMemoryLowEvent(StorageType storagetype, Int64 memoryLeft)
        {
            // Handler exceptions are logged here, so a failing handler does not skip the external
            // check that follows the internal one in the same pass.
            try
            {
                if (OnMemoryLowEvent != null)
                {
                    OnMemoryLowEvent(storagetype, memoryLeft);
                }
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Sleep between passes; it is reset to 60 000 ms each pass and lowered to 15 000 ms by
        /// ManageLowMemoryEvent while a storage is in the lowest tier.
        /// </summary>
        private int m_checkMemoryLoopSleep = 60000;

        /// <summary>
        /// Acts only at or below 250 MiB, and the tier sets the minimum gap between events. With
        /// 120 MiB free, the 100–150 tier needs more than 5 minutes since that storage's last
        /// event. Both timestamps start at DateTime.MinValue, so the first low reading fires at
        /// once.
        /// </summary>
        private void ManageLowMemoryEvent(StorageType stgType)
        {
            var memoryLeft = stgType == StorageType.Internal ? AvailableInternalMemory : AvailableExternalMemory;

            if (memoryLeft >= 0 && memoryLeft <= MEMORY_LIMIT250)
            {
                int eventIntervalMs;

                if (memoryLeft > MEMORY_LIMIT200 && memoryLeft <= MEMORY_LIMIT250)
                {
                    eventIntervalMs = 20 * 60 * 1000;
                }
                else if (memoryLeft > MEMORY_LIMIT150 && memoryLeft <= MEMORY_LIMIT200)
                {
                    eventIntervalMs = 10 * 60 * 1000;
                }
                else if (memoryLeft > MEMORY_LIMIT100 && memoryLeft <= MEMORY_LIMIT150)
                {
                    eventIntervalMs = 5 * 60 * 1000;
                }
                else if (memoryLeft > MEMORY_LIMIT50 && memoryLeft <= MEMORY_LIMIT100)
                {
                    eventIntervalMs = 2 * 60 * 1000;
                }
                else
                {
                    // At or below 50 MiB, including 0, events may repeat every 15 s, and this pass
                    // sleeps only 15 s.
                    eventIntervalMs = 15 * 1000;

                    m_checkMemoryLoopSleep = 15 * 1000;
                }

                // && binds tighter than ||, so each line tests the timestamp of its own storage
                // kind.
                if (stgType == StorageType.Internal && eventIntervalMs < (DateTime.Now - m_dtLastInternalEventSent).TotalMilliseconds ||
                    stgType == StorageType.External && eventIntervalMs < (DateTime.Now - m_dtLastExternalEventSent).TotalMilliseconds)
                {
                    if (stgType == StorageType.Internal)
                    {
                        m_dtLastInternalEventSent = DateTime.Now;
                    }
                    else
                    {
                        m_dtLastExternalEventSent = DateTime.Now;
                    }

                    InvokeOnMemoryLowEvent(stgType, memoryLeft);
                }
            }
        }

        /// <summary>
        /// Low memory manager job
        /// </summary>
        private void CheckMemoryJob()
        {
            // The flag is read once per pass, so after StopMemoryMonitoring the thread ends only
            // after its current sleep, up to 60 s later.
            while (m_bIsCheckMemoryLoopRunning)
            {
                try
                {
                    m_checkMemoryLoopSleep = 60000;

                    ManageLowMemoryEvent(StorageType.Internal);
                    ManageLowMemoryEvent(StorageType.External);
                }
                catch (System.Exception ex)
                {
                    log.Error(ex);
                }

                Java.Lang.Thread.Sleep(m_checkMemoryLoopSleep);
            }
        }

        /// <summary>
        /// return the size, in bytes, of a specific local directory by path
        /// </summary>
        /// <param name="dInfo">Local Directory to get the size by path</param>
        /// <param name="includeSubDir">Determines whether to include sub-directories or not</param>
        private static Int64 DirectorySize(DirectoryInfo dInfo, Boolean includeSubDir)
        {
            // Recursive sum of file lengths; folder entries themselves add nothing.
            var size = dInfo.EnumerateFiles().Sum(file => file.Length); //Add file sizes.
            
            if (includeSubDir) //Calculate Size of Sub-Directories if needed
            {
                size += dInfo.EnumerateDirectories().Sum(dir => DirectorySize(dir, true));
            }
            
            return size;
        }

        /// <summary>
        /// Walks up from path until it names an existing folder or reaches the root, then
        /// multiplies StatFs free blocks by block size. For example, a missing
        /// "/sdcard/new/out.zip" is tried as "/sdcard/new" and then "/sdcard". The long cast keeps
        /// the product from overflowing int.
        /// </summary>
        public Int64 AvailableMemory(string path)
        {
            bool exists = false;

            // try to find a folder that refers the disk
            while (!exists && path != null && path != Directory.GetDirectoryRoot(path))
            {
                exists = Directory.Exists(path);

                if (!exists)
                {
                    path = Directory.GetParent(path).FullName;
                }
            }

            StatFs stat = new StatFs(path);

            return (long)stat.AvailableBlocks * stat.BlockSize;
        }

        /// <summary>
        /// Unknown kinds give -1, the same value as absent external storage.
        /// </summary>
        public Int64 AvailableMemory(StorageType type)
        {
            switch (type)
            {
                case StorageType.Internal:
                    return AvailableInternalMemory;

                case StorageType.External:
                    return AvailableExternalMemory;
                    
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Returns null for absent external storage or an unknown kind.
        /// </summary>
        public string GetPath(StorageType type)
        {
            switch (type)
            {
                case StorageType.Internal:
                    return InternalStoragePath;

                case StorageType.External:
                    if (!IsExternalStorageAvailable)
                        return null;

                    return ExternalStoragePath;

                default:
                    return null;
            }
        }

        /// <summary>
        /// starts the low memory manager
        /// </summary>
        public void StartMemoryMonitoring()
        {
            // The flag is set before the thread starts so the loop's first check passes.
            m_bIsCheckMemoryLoopRunning = true;
            m_memoryChecker = new Java.Lang.Thread(new Action(CheckMemoryJob));
            m_memoryChecker.Start();
        }

        /// <summary>
        /// stops the low memory manager
        /// </summary>
        public void StopMemoryMonitoring()
        {
            // Only clears the flag; the thread exits at its next loop check.
            m_bIsCheckMemoryLoopRunning = false;
        }

        /// <summary>
        /// return the size, in bytes, of a specific local directory by path
        /// </summary>
        /// <param name="path">Local Directory to get the size by path</param>
        public Int64 UsedMemory(string path)
        {
            // Sums all files under path recursively; unlike AvailableMemory, it does not walk up
            // when path is missing.
            return DirectorySize(new DirectoryInfo(path), true);
        }
    }
}
