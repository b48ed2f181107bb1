/*
 * Declares contracts for a memory manager that reports free and used space for internal or
 * external storage or a given path, starts and stops monitoring, and raises a low-memory event
 * through a delegate nested in MemoryManagerEvents.
 */
using Android.Content;
using Android.OS;
using Android.App;
using Android.Runtime;
using Android.Content.Res;
using Android.Util;

using log4net;

using Java.IO;


namespace ALRINOR.SystemUtilities
{
	public interface IMemoryManager
	{
		long AvailableMemory (StorageType type);

		string GetPath (StorageType type);

		bool IsExternalStorageAvailable { get; }

		long AvailableMemory (string path);

		void StartMemoryMonitoring ();

		void StopMemoryMonitoring ();

		long UsedMemory (string path);
	}

	public interface IMemoryManagerEvents
	{
		//	better to use custom events than .Net one to make it working smoothy over Mono Android
		event MemoryManagerEvents.MemoryLowEventHandler OnMemoryLowEvent;
	}

	public enum StorageType
	{
		Internal = 1,
		External = 2
	}
}
