namespace ALRINOR.Renvirio.Framework
{
  /// <summary>Defines all events of IContextMenu</summary>
  public abstract class ContextMenuEvents
  {
    /// <summary>Occurs after menu closed</summary>    
    /// <param name="menu">The menu.</param>
    public delegate void OnMenuClosedEventHandler(IContextMenu menu);

    /// <summary>Occurs when menu item was clicked</summary>    
    /// <param name="menuItem">The menu item.</param>
    public delegate void OnMenuExecutedEventHandler(IContextMenuItem menuItem);
  }
}
