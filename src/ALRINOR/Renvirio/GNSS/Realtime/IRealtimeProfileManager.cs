/*
 * Ordered list of realtime profiles with a current profile, where entries are read by position but
 * queried, moved and removed by Guid. The list is filled by loading or scanning, and
 * current-profile changes and scan progress are raised as events.
 */
using ALRINOR.Renvirio.GNSS.Realtime;
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
  public interface IRealtimeProfileManager
  {
    IRealtimeProfile this[int pos] { get; }
    int Count { get; }
    IRealtimeProfile CurrentProfile { get; set; }
    String StoragePath { get; set; }

    event RealtimeProfileManagerEvents.OnCurrentProfileChangedEventHandler OnCurrentProfileChanged;
    event RealtimeProfileManagerEvents.OnProfileScanProgressEventHandler OnProfileScanProgress;
    void AddProfile(IRealtimeProfile Profile);

    void Clear();

    IRealtimeProfile CreateProfile();

    void InsertProfile(int Index, IRealtimeProfile Profile);

    void LoadProfiles();

    void LoadProfiles(String strFolder);

    void MoveProfile(Guid ID, int ToIndex);

    bool ProfileExists(Guid ID, String strProfileName);

    IRealtimeProfile QueryProfile(Guid ID);

    /// <summary>
    /// Takes the full ordering as an array of profile Guids, unlike MoveProfile, which repositions
    /// a single profile.
    /// </summary>
    void RearrangeProfileList(Guid[] arrProfileIds);

    void RemoveProfile(Guid ID);

    void ScanProfiles();
  }
}
