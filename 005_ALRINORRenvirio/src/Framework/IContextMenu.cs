namespace ALRINOR.Renvirio.Framework
{
    /// <summary>A context menu of the map (the radial menu).</summary>
    public interface IContextMenu
    {
    }

    /// <summary>One entry of a context menu.</summary>
    public interface IContextMenuItem
    {
    }

    /// <summary>One entry of the feature tag list and the feature selector.</summary>
    public interface IFeatureTagItem
    {
    }

    /// <summary>A survey project: its folders and data.</summary>
    public interface IProject
    {
        string GetPath(ProjectPathType eType);

        ALRINOR.Renvirio.GeoDatabase.IWorkspace GeoDatabase { get; }
    }
}
