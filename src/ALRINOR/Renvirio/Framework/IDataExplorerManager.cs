/*
 * State and actions of a data explorer screen: its title, back command, navigation level, loading
 * flag and item list, plus toolbar and multiselect flags, toolbar button handlers, and a
 * back-button handler that returns a bool.
 */
using MvvmCross.Platform.Platform;
using MvvmCross.Core.ViewModels;
using System.Windows.Input;
using System.Collections.Generic;

namespace ALRINOR.Renvirio.Framework
{
    public interface IDataExplorerManager
    {
        string Title { get; set; }

        ICommand GoBack { get; set; }

        int Level { get; set; }

        bool IsLoading { get; set; }

        IList<DataExplorerBaseViewModel.DataItem> DataItems { get; set; }

        bool ShouldShowToolbarItems { get; set; }

        bool ShouldShowDoneToolbarItem { get; set; }

        bool IsMultiselectPossible { get; set; }

        void DoneToolbarItemSelected();

        void AddToolbarItemSelected();

        void RemoveToolbarItemSelected();

        bool BackButtonPressed();
    }
}
