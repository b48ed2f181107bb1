/*
 * Realtime data server collection read by position through the indexer but queried, updated and
 * removed by Guid, with IsDirty tracking and Load and Save alongside SettingsPath.
 */
using System;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
  public interface IRealtimeDataServerManager
  {
    IRealtimeDataServer this[int pos] { get; }
    int Count { get; }
    String SettingsPath { get; set; }

    void AddServer(IRealtimeDataServer Server);
    void Clear();
    bool IsDirty();
    bool IsServerNameUnique(String strServerName);
    void Load();
    IRealtimeDataServer QueryServer(Guid ID);
    void RemoveServer(Guid ID);
    void Save();
    void UpdateServer(Guid ID, IRealtimeDataServer NewServer);
  }
}
