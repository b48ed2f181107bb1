/*
 * Base activity for browsable data and folder lists. It binds an MvxListView and the title to a
 * DataListViewModelBase and drives contextual action bars from view-model events. When the view
 * model raises OnSelectionStarted, a selection action mode opens. Its Add and Delete items depend
 * on the SupportedSelections flags, its title follows the selected count, and it ends at zero,
 * which clears the selection. If a folder selection controller is present, a folder-picking mode
 * opens at once instead. Back first goes through the view model's GoToPrevious before leaving the
 * activity.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Specialized;
using System.IO;

using Android.Media;
using Android.Views;

using ALRINOR.Renvirio.AppCore;

using log4net;

using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

using MvvmCross.Binding.Droid.Views;

using MvvmCross.Core.ViewModels;



namespace ALRINOR.Renvirio.Framework
{
  public abstract class DataListViewBase : RenvirioActivity
  {
    #region logger

    static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    #endregion

    #region icons

    /// <summary>
    /// The icons are protected fields, so subclasses can replace them before the action modes
    /// create their items.
    /// </summary>
    protected int m_actionModeAddDataIcon = AppCore.Resource.Drawable.action_add_dark;
    protected int m_actionModeDeleteDataIcon = AppCore.Resource.Drawable.action_delete_dark;
    protected int m_actionModeDoneIcon = AppCore.Resource.Drawable.ok_b;

    #endregion

    #region members

    /// <summary>
    /// Holds the currently open action mode, or null. The destroy handler shared by both modes sets
    /// it back to null.
    /// </summary>
    ActionMode m_actionMode;

    protected MvxListView m_lvData;

    ActionModeCallback m_selectFolderModeCallBack;
    ActionModeCallback m_selectionModeCallBack;

    /// <summary>
    /// Both action modes share these fields, so the items belong to whichever mode was created
    /// last.
    /// </summary>
    IMenuItem m_menuItmAddData;
    IMenuItem m_menuItmDelData;

    #endregion

    #region properties

    /// <summary>
    /// Label for the done item in folder-picking mode; subclasses can override it.
    /// </summary>
    protected virtual string SelectFolderText { get { return ALRINOR.Renvirio.AppCore.Strings.FolderChooseText; } }
    
    
    protected override Type ParentActivity
    {
          get
          {
              // Searches every loaded assembly for the TocView type by its full name and returns
              // the first match, or null if no assembly defines it.
              return AppDomain.CurrentDomain.GetAssemblies().Select(item =>
            {
              return item.GetType("ALRINOR.Renvirio.RenvirioMobile.TocView");
            }).FirstOrDefault(item => item != null);
          }
    }

    internal DataListViewModelBase ViewModel
    {
      get
      {
        return base.ViewModel as DataListViewModelBase;
      }
    }


    #endregion

    #region overrides

    /// <summary>
    /// Lets callers leave the activity directly, bypassing the view model's GoToPrevious step.
    /// </summary>
    public void ActivityOnBackPressed()
    {
      base.OnBackPressed();
    }
    public override void OnBackPressed()
    {
      try
      {
        // When GoToPrevious returns true, the view model has handled back and the activity stays
        // open. Only false falls through to normal back handling.
        if (!ViewModel.GoToPrevious())
          base.OnBackPressed();
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
    }

    protected override void OnCreate(Android.OS.Bundle bundle)
    {
      try
      {
        base.OnCreate(bundle);

        SetContentView(AppCore.Resource.Layout.datalist_view);

        m_lvData = FindViewById<MvxListView>(AppCore.Resource.Id.lvDataSources);

        ViewModel.OnSelectionStarted += m_viewModel_OnSelectionStarted;
        ViewModel.OnSelectionChanged += m_viewModel_OnSelectionChanged;

        var bindingSetFactory = this.CreateBinding();

        ////bind title property
        bindingSetFactory.For(item => item.Title).To<DataListViewModelBase>(vm => vm.Title).Mode(MvxBindingMode.OneWay);
        // The one-way title binding takes effect only once Apply runs.
        bindingSetFactory.Apply();

        // This callback is created up front but is started only when the view model raises
        // OnSelectionStarted.
        m_selectionModeCallBack = new ActionModeCallback();
        m_selectionModeCallBack.OnCreateActionModeEvent += m_actionModeCallback_OnCreateActionModeEvent;
        m_selectionModeCallBack.OnDestroyActionModeEvent += m_actionModeCallback_OnDestroyActionModeEvent;

        // Folder-picking mode applies only when a folder selection controller is present;
        // otherwise the list stays in plain browse mode.
        if (        (ViewModel != null) 
                 && (ViewModel.FolderSelectionController != null)
           )
        {
          ((MvxNotifyPropertyChanged)ViewModel).PropertyChanged += (sender, args) =>
          {
            try
            {
              // Shows or hides the choose-folder item as the view model reports whether the
              // current directory can be chosen. The item exists only after the folder mode's
              // create callback has run.
              if (args.PropertyName == "FolderSelectionPossible")
                m_menuItmAddData.SetVisible(ViewModel.FolderSelectionPossible);
            }
            catch (System.Exception ex)
            {
              log.Error(ex);
            }
          };

          ViewModel.SelectedItems.CollectionChanged += SelectedItemsChanged;

          m_selectFolderModeCallBack = new ActionModeCallback();
          m_selectFolderModeCallBack.OnCreateActionModeEvent += delegate(ActionMode mode, IMenu menu)
          {
            try
            {
              // Cloud list view models get no create-folder item, and their choose-folder item is
              // ordered first instead of second.
              bool isCloudDataView = ((ViewModel is DropBoxListViewModel) || (ViewModel is GoogleDriveListViewModel) || (ViewModel is OneDriveListViewModel) ) ? true : false;
              m_menuItmAddData = menu.Add(0, 1, isCloudDataView ? 1 : 2, Strings.AddData);
              m_menuItmAddData.SetIcon(m_actionModeDoneIcon);
              m_menuItmAddData.SetTitle(SelectFolderText);
              m_menuItmAddData.SetShowAsAction(ShowAsAction.Always);

              m_menuItmAddData.SetOnMenuItemClickListener(new MenuItemOnMenuItemClickListener(item =>
              {
                // The mode is finished before the folder is reported. Finishing runs the destroy
                // handler, so the selection is cleared first.
                if (m_actionMode != null)
                  m_actionMode.Finish();

                // The directory currently shown in the list is the one that gets chosen.
                ViewModel.OnFolderSelected(ViewModel.CurrentDir);

                return true;
              }));

              if (!isCloudDataView)
              {
                var mniAdd = menu.Add(0, 1, 1, Strings.Add);
                mniAdd.SetIcon(AppCore.Resource.Drawable.addcontent_dark);
                mniAdd.SetOnMenuItemClickListener(new MenuItemOnMenuItemClickListener(item =>
                {
                  ViewModel.AddFolderCommand.Execute(null);
                  return true;
                }));
              }
            }
            catch (System.Exception ex)
            {
              log.Error(ex);
            }
          };

          m_selectFolderModeCallBack.OnDestroyActionModeEvent += m_actionModeCallback_OnDestroyActionModeEvent;
          // Started immediately, so folder-picking screens open with the contextual bar already
          // showing.
          m_actionMode = StartActionMode(m_selectFolderModeCallBack);

          // Only controllers that expose completion events get the media-scan hook. OnStop removes
          // it again.
          if (ViewModel.FolderSelectionController is IFolderSelectionControllerEvents)
          {
            ((IFolderSelectionControllerEvents)ViewModel.FolderSelectionController).OnFolderSelectedFinished += OnFolderSelectedFinished;
          }
        }

      }
      catch (System.Exception ex)
      {
        log.Error(ex);
      }
    }

    protected override void OnStop()
    {
      try
      {
        base.OnStop();

        if (ViewModel.FolderSelectionController is IFolderSelectionControllerEvents)
        {
          ((IFolderSelectionControllerEvents)ViewModel.FolderSelectionController).OnFolderSelectedFinished -= OnFolderSelectedFinished;
        }
      }
      catch (System.Exception ex)
      {
        log.Error(ex);
      }
    }

    protected override void OnStart()
    {
      try
      {
        base.OnStart();

        if (ViewModel.FolderSelectionController is IFolderSelectionControllerEvents)
        {
          ((IFolderSelectionControllerEvents)ViewModel.FolderSelectionController).OnFolderSelectedFinished -= OnFolderSelectedFinished;
          ((IFolderSelectionControllerEvents)ViewModel.FolderSelectionController).OnFolderSelectedFinished += OnFolderSelectedFinished;
        }
      }
      catch (System.Exception ex)
      {
        log.Error(ex);
      }
    }

    protected override void OnResume()
    {
      try
      {
        base.OnResume();
        // Reloads the list on every return to the foreground and sets the title directly,
        // alongside the binding.
        ViewModel.Refresh();
        Title = ViewModel.Title;
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
    }

    #endregion

    #region events / listeners

    void OnFolderSelectedFinished(string folder)
    {
      try
      {
        // Scans the files beside the chosen folder, not the files inside it. For a folder
        // /sdcard/Data/Survey, the files directly in /sdcard/Data are handed to the media scanner;
        // subfolders are not included.
        string ParentDirectory = Path.GetDirectoryName(folder);
        if (!string.IsNullOrWhiteSpace(ParentDirectory) && Directory.Exists(ParentDirectory))
          MediaScannerConnection.ScanFile(this, Directory.GetFiles(ParentDirectory), null, null);
      }
      catch (System.Exception ex)
      {
        log.Error(ex);
      }
    }


    void m_actionModeCallback_OnCreateActionModeEvent(ActionMode mode, IMenu menu)
    {
      try
      {
        // Each action is added only when its flag is set in SupportedSelections; with neither flag
        // the mode has no items.
        if (ViewModel.SupportedSelections.HasFlag(DataListViewModelBase.SelectionModeActions.Add))
        {
          m_menuItmAddData = menu.Add(0, 1, 1, Strings.AddData);
          m_menuItmAddData.SetIcon(m_actionModeAddDataIcon);

          m_menuItmAddData.SetShowAsAction(ShowAsAction.Always);
          m_menuItmAddData.SetOnMenuItemClickListener(new MenuItemOnMenuItemClickListener(menuItem =>
          {
            ViewModel.AddData.Execute(null);
            return true;
          }));
        }

        if (ViewModel.SupportedSelections.HasFlag(DataListViewModelBase.SelectionModeActions.Delete))
        {
          m_menuItmDelData = menu.Add(0, 2, 2, "no valid text available");
          m_menuItmDelData.SetIcon(m_actionModeDeleteDataIcon);

          m_menuItmDelData.SetShowAsAction(ShowAsAction.Always);
          m_menuItmDelData.SetOnMenuItemClickListener(new MenuItemOnMenuItemClickListener(menuItem =>
          {
            ViewModel.DeleteSelection.Execute(null);
            return true;
          }));
        }
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
    }

    void m_actionModeCallback_OnDestroyActionModeEvent(ActionMode mode)
    {
      try
      {
        // Both modes use this handler. Clearing the selection here keeps the view model in step
        // when the user dismisses the bar.
        m_actionMode = null;
        ViewModel.ClearSelection.Execute(null);
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
    }

    void m_viewModel_OnSelectionChanged(int nCount)
    {
      try
      {
        // A count of zero or less ends the mode, which triggers the destroy handler. Otherwise the
        // count, for example 3, becomes the bar's title.
        if ((nCount <= 0) && (m_actionMode != null))
        {
          m_actionMode.Finish();
          return;
        }
        if (m_actionMode != null)
          m_actionMode.Title = nCount.ToString();
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
    }

    void m_viewModel_OnSelectionStarted()
    {
      try
      {
        // Any nonzero flag combination switches the list to multiple choice and opens the
        // selection bar. With no supported selections, the event is ignored.
        if (ViewModel.SupportedSelections > 0)
        {
          m_lvData.ChoiceMode = Android.Widget.ChoiceMode.Multiple;
          m_actionMode = StartActionMode(m_selectionModeCallBack);
        }
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
    }

    void SelectedItemsChanged(object sender, NotifyCollectionChangedEventArgs args)
    {
      try
      {
        // With more than one item selected, visibility follows the multi-select flags; with one
        // item or none, the menu items are shown again.
        if (ViewModel.SelectedItems.Count > 1)
        {
          m_menuItmAddData.SetVisible(ViewModel.SupportedSelections.HasFlag(DataListViewModelBase.SelectionModeActions.AddMultiSelect));
          m_menuItmDelData.SetVisible(ViewModel.SupportedSelections.HasFlag(DataListViewModelBase.SelectionModeActions.DeleteMultiSelect));
        }
        else
        {
          m_menuItmAddData.SetVisible(true);
          m_menuItmDelData.SetVisible(true);
        }
      }
      catch (System.Exception ex)
      {
        log.Error(ex);
      }
    }

    #endregion
  }
}
