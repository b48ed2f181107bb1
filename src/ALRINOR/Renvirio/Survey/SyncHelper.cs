/*
 * Defines the synchronization states, where None and the SyncState-prefixed names alias the basic
 * ones, and the kinds of sync target.
 */
namespace ALRINOR.Renvirio.Survey
{
    public enum SyncState
    {
        Unknown,
        New,
        Deleted,
        Modified,
        Synchronized,
        Synchronizing,
        None = Unknown,
        SyncStateNew = New,
        SyncStateUpdated = Modified,
        SyncStateDeleted = Deleted
    };

    public enum SyncType
    {
        Unknown,
        WFS,
        ArcGISOnline,
        ArcGISDesktop
    };
   
}
