/*
 * The lists behind "Add" on the geoid and CSCS screens (GeoidsViewModel, CscsViewModel): the model
 * files on offer that are not on the device yet. Choosing one copies it into the app's model
 * folder and reports it by name (GeoidDownloaded / CscsDownloaded), which the screens then select.
 * The offer is the model files shipped with the app (Sys Assets folder); no server address is
 * known to this code.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using ALRINOR.Renvirio.Framework;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines.DataListManagers
{
    /// <summary>Names the model file that was added.</summary>
    public class ModelFileEventArgs : EventArgs
    {
        /// <summary>
        /// Stores the name that was passed in unchanged, so a null or empty name reaches the
        /// handlers as given.
        /// </summary>
        public ModelFileEventArgs(string name) { Name = name; }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Subclasses pass in the source folder, target folder, search pattern and title, and they
    /// raise their own event in OnAdded. The toolbar methods here do nothing.
    /// </summary>
    public abstract class ModelFileDataListManager : BaseViewModel, IDataExplorerManager
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ModelFileDataListManager));
        private readonly string m_strSourceFolder;
        private readonly string m_strTargetFolder;
        private readonly string m_strPattern;
        /// <summary>
        /// This empty collection exists only until the constructor replaces it with the filtered
        /// list.
        /// </summary>
        private IList<DataExplorerBaseViewModel.DataItem> m_items = new ObservableCollection<DataExplorerBaseViewModel.DataItem>();
        private string m_strTitle;
        private int m_nLevel;
        private bool m_bIsLoading;

        protected ModelFileDataListManager(string sourceFolder, string targetFolder, string pattern, string title)
        {
            m_strSourceFolder = sourceFolder;
            m_strTargetFolder = targetFolder;
            m_strPattern = pattern;
            m_strTitle = title;
            // The list is built once per instance. A file added to the source folder, or deleted
            // from the target folder, later on only shows up in a new manager.
            DataItems = new ObservableCollection<DataExplorerBaseViewModel.DataItem>(GetItems());
        }

        /// <summary>The files of the source folder that the target folder lacks, by name.</summary>
        internal List<DataExplorerBaseViewModel.DataItem> GetItems()
        {
            var items = new List<DataExplorerBaseViewModel.DataItem>();
            // A null, empty or missing source folder gives an empty list instead of an exception.
            if (string.IsNullOrEmpty(m_strSourceFolder) || !Directory.Exists(m_strSourceFolder))
                return items;
            // Paths are sorted with the default string comparer. Because all of them share one
            // folder, this orders them by file name, so b.gem and a.gem are offered as a, then b.
            foreach (string file in Directory.GetFiles(m_strSourceFolder, m_strPattern).OrderBy(x => x))
            {
                string name = Path.GetFileName(file);
                // Files are matched by file name only. For example, with a.gem and b.gem in the
                // source and b.gem already in the target, only a is offered. With an empty target
                // folder, nothing is skipped.
                if (!string.IsNullOrEmpty(m_strTargetFolder) && File.Exists(Path.Combine(m_strTargetFolder, name)))
                    continue;
                // Name is the file name without its extension, and Description is the full file
                // name. Value keeps the full source path, which AddFile copies from.
                items.Add(new DataExplorerBaseViewModel.DataItem()
                {
                    Name = Path.GetFileNameWithoutExtension(file),
                    Description = name,
                    Value = file,
                    IsContainer = false,
                    IsButtonVisible = false,
                    RadioButtonVisibility = RenvirioVisibility.Hidden,
                    SelectCommand = new Command<DataExplorerBaseViewModel.DataItem>(AddFile)
                });
            }
            return items;
        }

        /// <summary>Copies the chosen file into the target folder and reports it.</summary>
        internal void AddFile(DataExplorerBaseViewModel.DataItem item)
        {
            try
            {
                // Creates the target folder if it is missing, and does nothing if it already
                // exists.
                Directory.CreateDirectory(m_strTargetFolder);
                // Passing true overwrites a file of the same name, so a file added between listing
                // and choosing is replaced, not reported as an error.
                File.Copy((string)item.Value, Path.Combine(m_strTargetFolder, Path.GetFileName((string)item.Value)), true);
                // The item is removed, and the event raised, only after the copy succeeds. For
                // example, choosing a.gem copies it, drops it from the list, and reports "a".
                DataItems.Remove(item);
                OnAdded(item.Name);
            }
            catch (Exception ex)
            {
                // A failed copy is logged and not rethrown, so the item stays in the list and no
                // event is raised.
                log.Error(ex);
            }
        }

        protected abstract void OnAdded(string name);

        public string Title
        {
            get { return m_strTitle; }
            set { SetProperty(ref m_strTitle, value, "Title"); }
        }

        public ICommand GoBack { get; set; }

        public int Level
        {
            get { return m_nLevel; }
            set { SetProperty(ref m_nLevel, value, "Level"); }
        }

        public bool IsLoading
        {
            get { return m_bIsLoading; }
            set { SetProperty(ref m_bIsLoading, value, "IsLoading"); }
        }

        public IList<DataExplorerBaseViewModel.DataItem> DataItems
        {
            get { return m_items; }
            set { SetProperty(ref m_items, value, "DataItems"); }
        }

        public bool ShouldShowToolbarItems { get; set; }
        public bool ShouldShowDoneToolbarItem { get; set; }
        public bool IsMultiselectPossible { get; set; }

        public void DoneToolbarItemSelected() { }
        public void AddToolbarItemSelected() { }
        public void RemoveToolbarItemSelected() { }
        /// <summary>
        /// Always returns true and does nothing else.
        /// </summary>
        public bool BackButtonPressed() { return true; }
    }

    /// <summary>The geoid models (.gem) on offer.</summary>
    public class GeoidSettingsDataListManager : ModelFileDataListManager
    {
        public event EventHandler<ModelFileEventArgs> GeoidDownloaded;

        /// <summary>
        /// Offers the .gem files from the Assets folder that are not yet in the GeoidModels folder.
        /// </summary>
        public GeoidSettingsDataListManager()
            : base(Sys.GetApplicationPath(Sys.ApplicationPathType.Assets), Sys.GetApplicationPath(Sys.ApplicationPathType.GeoidModels), "*.gem", Strings.GeoidFile)
        {
        }

        /// <summary>
        /// Takes the two folders directly instead of from Sys.
        /// </summary>
        internal GeoidSettingsDataListManager(string sourceFolder, string targetFolder)
            : base(sourceFolder, targetFolder, "*.gem", Strings.GeoidFile)
        {
        }

        /// <summary>
        /// With no subscriber, the copy still happens, but nothing is told about it.
        /// </summary>
        protected override void OnAdded(string name) { GeoidDownloaded?.Invoke(this, new ModelFileEventArgs(name)); }
    }

    /// <summary>The CSCS grid models (.csc) on offer.</summary>
    public class CscsDataListManager : ModelFileDataListManager
    {
        public event EventHandler<ModelFileEventArgs> CscsDownloaded;

        /// <summary>
        /// Offers the .csc files from the Assets folder that are not yet in the CSCSModels folder.
        /// </summary>
        public CscsDataListManager()
            : base(Sys.GetApplicationPath(Sys.ApplicationPathType.Assets), Sys.GetApplicationPath(Sys.ApplicationPathType.CSCSModels), "*.csc", Strings.CscsFile)
        {
        }

        internal CscsDataListManager(string sourceFolder, string targetFolder)
            : base(sourceFolder, targetFolder, "*.csc", Strings.CscsFile)
        {
        }

        /// <summary>
        /// With no subscriber, the copy still happens, but nothing is told about it.
        /// </summary>
        protected override void OnAdded(string name) { CscsDownloaded?.Invoke(this, new ModelFileEventArgs(name)); }
    }
}
