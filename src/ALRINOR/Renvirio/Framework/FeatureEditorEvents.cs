using ALRINOR.Renvirio.Geometry;
namespace ALRINOR.Renvirio.Framework
{
  /// <summary>Defines all events of IFeatureEditor</summary>
  public abstract class FeatureEditorEvents
  {
    /// <summary>Occurs when the collection of active features is changed</summary>    
    public delegate void OnActiveFeaturesChangedEventHandler();

    /// <summary>Occurs after the feature editor notices a change of the active position</summary>
    /// <param name="newPos">The new active position.</param>
    public delegate void OnActivePositionChangedEventHandler (IPoint newPos);

    /// <summary>Occurs after GPS streaming has started</summary>    
    public delegate void OnStreamingStartedEventHandler();

    /// <summary>Occurs after GPS streaming has stopped</summary>    
    public delegate void OnStreamingStoppedEventHandler();
  }
}
