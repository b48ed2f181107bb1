/*
 * Declares shared contracts: a progress-change delegate, the native library name used by every
 * DllImport, interfaces for progress trackers and progress transactions, a base exception with an
 * out-of-memory subtype, and settings and import service contracts. None of it has behaviour
 * beyond passing arguments to base constructors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace ALRINOR.SystemUtilities
{
  /// <summary>
  /// Abstract and with no members besides the nested delegate, so it serves only as the home of
  /// OnProgressChangedEventHandler.
  /// </summary>
  public abstract class ProgressTransactionEvents
  {

    /// <summary>
    /// A delegate that represents an event handler for progress change notifications.
    /// </summary>
    public delegate void OnProgressChangedEventHandler(float f);
  }
}

namespace ALRINOR.Renvirio
{
  #region Dll Import constants...
  public static class DllImportConstants
  {
    /// <summary>
    /// Every DllImport in these wrappers loads its functions from this one native library.
    /// </summary>
    public const string dllFileName = "SystemUtilities";
  }
  #endregion


}

namespace ALRINOR.SystemUtilities
{
  using System.Collections.Generic;

  /// <summary>
  /// Represents a progress monior object
  /// </summary>
  public interface IProgressTracker
  {
    int Min { get; set; }
    int Max { get; set; }
    float Progress { get; set; }
    string Message1 { get; set; }
    string Message2 { get; set; }

    void Cancel();
    bool CanProgress();
  }

  /// <summary>
  /// Forms a tree of transactions: Add attaches children that SubTransactions enumerates.
  /// Cancellation is requested through Cancel and checked through IsCancellationRequested or
  /// ThrowIfCancellationRequested.
  /// </summary>
  public interface IProgressTransaction
  {
    /// <summary>
    /// Gets or sets the title.
    /// </summary>
    /// <remarks>
    /// Title might be empty, for sub transactions
    /// </remarks>
    string Title { set; get; }

    /// <summary>
    /// Gets or sets the description.
    /// </summary>
    string Description { set; get; }

    /// <summary>
    /// Gets the progress.
    /// </summary>
    float Progress { get; }


    void Report(float progress);

    /// <summary>
    /// Functional relationship to the rest of the progress transactions
    /// </summary>
    IEnumerable<IProgressTransaction> SubTransactions { get; }

    /// <summary>
    /// Occurs when progress changed or cancellation request has been requested.
    /// </summary>
    event ProgressTransactionEvents.OnProgressChangedEventHandler ProgressChanged;

    /// <summary>
    /// Creates a sub transactions
    /// </summary>
    void Add(IProgressTransaction transaction);

    /// <summary>
    /// Requests cancellation of a transaction.
    /// </summary>
    void Cancel();

    /// <summary>
    /// Gets a value indicating whether cancellation has been requested.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is cancellation requested; otherwise, <c>false</c>.
    /// </value>
    bool IsCancellationRequested { get; }

    /// <summary>
    /// Throws an exception if cancellation was requested by a caller.
    /// </summary>
    void ThrowIfCancellationRequested();
  }

  /// <summary>
  /// Alrinor exception
  /// </summary>
  public class AlrinorException : System.Exception
  {
    public AlrinorException()
      : base()
    { }
    public AlrinorException(string message)
      : base(message)
    { }

    public AlrinorException(string message, System.Exception innerException)
      : base(message, innerException)
    {
    }
  }

    /// <summary>
    /// Adds no members, so callers tell it apart from other exceptions of its base type by type
    /// alone.
    /// </summary>
    public class FileOperationOutOfMemoryException : AlrinorException
    {
        public FileOperationOutOfMemoryException()
            :base()
        {}
    }


    public interface ISettingsManagementService{
        void ExportSettingsFolder();
        void ImportSettingsFolder();
    }

    public enum SettingsManagementEvent
    {
        BackupSettings,
        ReloadSettings,
        RestoreSettings,
        SettingsImported,
        SettingsExported,
        BusySettingChanged
    }

  public interface ITrfSetImportService
  {
    /// <summary>
    /// Returns a Task, so callers await the import rather than treating it as finished on return.
    /// </summary>
    Task ImportTrfSetFile();
  }
}
