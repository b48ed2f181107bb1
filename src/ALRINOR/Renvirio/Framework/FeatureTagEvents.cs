namespace ALRINOR.Renvirio.Framework
{
  /// <summary>Defines all events of IFeatureTag</summary>  
  public abstract class FeatureTagEvents
  {
    /// <summary>Defines an delegate to listen on an Add item event</summary>
    /// <param name="item">The item that is being added</param>
    public delegate void OnAddItem(IFeatureTagItem item);

    /// <summary>Defines an delegate to listen to an clicked event</summary>    
    /// <param name="item">The item that was clicked</param>
    public delegate void OnClicked(IFeatureTagItem item);

    /// <summary>Defines an delegate to listen on close events</summary>    
    public delegate void OnClosed();

    /// <summary>Defines an delegate to listen on remove item events</summary>    
    /// <param name="item">The item that is being removed</param>
    public delegate void OnRemoveItem(IFeatureTagItem item);
  }
}
