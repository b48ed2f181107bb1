namespace ALRINOR.Renvirio.Framework
{
  /// <summary>Defines cloud storage file selection controller events</summary>
  public abstract class CloudStorageFileSelectionControllerEvents
  {
    /// <summary>Describes commonly used cloud storage file selection controller event handler</summary>
    /// <param name="item">Item that is being selected</param>
    public delegate void EventHandler(ISelectableItemViewModel item);
  }
}
