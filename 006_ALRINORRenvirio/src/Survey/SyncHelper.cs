namespace ALRINOR.Renvirio.Survey
{
    public enum SyncState
    {
        Unknown,
        New,
        Deleted,
        Modified,
        Synchronized,
        Synchronizing
    };

    public enum SyncType
    {
        Unknown,
        WFS,
        ArcGISOnline,
        ArcGISDesktop
    };
   
}
