/*
 * Controller plugged into a file selection flow. It is initialized from an MvvmCross bundle and
 * supplies the file endings to show, a progress title and an icon id. It receives the chosen paths
 * as string arrays, decides which files to delete alongside a given file, and handles cancel and
 * added items.
 */
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.Framework
{
    public interface IFileSelectionController
    {
        string[] VisibleFileEndings
        {
            get;
        }

        string ProgressInfoTitle
        {
            get;
        }

        int IconId
        {
            get;
        }

        void Init(IMvxBundle bundle);

        string[] OnVisibleFilesSelected(string[] filePaths);

        /// <summary>
        /// Called, when all files are selected
        /// </summary>
        void OnFilesSelected(string[] layerFilePathes);

        string[] GetFilesToDelete(string file);


        void Cancel();

        void OnDataItemAdded(string path, ISelectableItemViewModel item);

        bool IsFileTypeRequired(string fileExtension);
    }
}
