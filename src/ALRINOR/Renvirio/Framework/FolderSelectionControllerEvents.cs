namespace ALRINOR.Renvirio.Framework
{
  /// <summary>Defines all events of the folder selection controller</summary>
  public abstract class FolderSelectionControllerEvents
  {
    /// <summary>Occurs when folder selection was canceled</summary>
    public delegate void OnFolderSelectedCanceledEventHandler();

    /// <summary>Occurs when folder selection was error</summary>
    /// <param name="errorMessage">The error message.</param>
    public delegate void OnFolderSelectedErrorEventHandler(string errorMessage);

    /// <summary>Occurs when the folder is selected</summary>
    /// <param name="folder">The folder.</param>
    public delegate void OnFolderSelectedFinishedEventHandler(string folder);

    /// <summary>Occurs on folder selection progress</summary>
    /// <param name="progress">The progress.</param>
    public delegate void OnFolderSelectedProgressEventHandler(SystemUtilities.IProgressTransaction progress);
  }
}
