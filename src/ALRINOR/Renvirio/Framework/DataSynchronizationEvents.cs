using ALRINOR.Renvirio.Map;
namespace ALRINOR.Renvirio.Framework
{
  /// <summary>Defines all events of layer synchronizations</summary>
  public abstract class DataSynchronizationEvents
  {
    /// <summary>Occurs after the layer was synchronized with external source</summary>
    /// <param name="lyr">The layer that was synchronized.</param>
    public delegate void OnLayerSynchronizationCompleted(ILayer lyr);
    /// <summary>Occurs before the layer synchronization is started</summary>
    /// <param name="lyr">The layer that will be synchronized.</param>
    public delegate void OnLayerSynchronizationStarted(ILayer lyr);
  }
}
