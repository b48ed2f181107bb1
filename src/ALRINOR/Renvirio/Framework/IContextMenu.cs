namespace ALRINOR.Renvirio.Framework
{
    /// <summary>A context menu of the map (the radial menu).</summary>
    public interface IContextMenu
    {
        void Show(Android.Views.ViewGroup ParentView, int nAnimationDuration);
    }

    /// <summary>The events a context menu raises (see ContextMenuEvents).</summary>
    public interface IContextMenuEvents
    {
        event ContextMenuEvents.OnMenuClosedEventHandler OnMenuClosed;
        event ContextMenuEvents.OnMenuExecutedEventHandler OnMenuExecuted;
    }

    /// <summary>One entry of a context menu.</summary>
    public interface IContextMenuItem
    {
        string Text { get; set; }
        Android.Graphics.Bitmap Image { get; set; }
        Android.Graphics.Color[] BackgroundColors { get; set; }
        IContextMenu SubMenu { get; }
        void OnClick();
        bool IsClickable();
    }

    /// <summary>Marks the back entry of a context menu.</summary>
    public interface IReturnContextMenuItem
    {
    }

    /// <summary>One entry of the feature tag list and the feature selector.</summary>
    public interface IFeatureTagItem
    {
        string Name { get; }
        Android.Graphics.Bitmap Bitmap { get; }
        bool ShowRemoveButton { get; }
    }

    /// <summary>A survey project: its folders and data.</summary>
    public interface IProject
    {
        string GetPath(ProjectPathType eType);

        ALRINOR.Renvirio.GeoDatabase.IWorkspace GeoDatabase { get; }
    }
}
