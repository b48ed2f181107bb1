namespace ALRINOR.Renvirio.Framework
{
    /// <summary>A controller that selects a folder (download, etc.) and can be cancelled.</summary>
    public interface IFolderSelectionController
    {
        string ProgressInfoTitle
        {
            get;
        }

        void Cancel();

        void Init(MvvmCross.Core.ViewModels.IMvxBundle bundle);

        void OnFolderSelected(string folder);
    }
}
