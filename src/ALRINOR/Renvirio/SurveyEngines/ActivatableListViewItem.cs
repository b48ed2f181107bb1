using System;
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.SurveyEngines
{
  /// <summary>
  /// A list row with a switch (template "ActivatableListItem"): Enabled is bound two-way to the
  /// switch, and each change of it is reported through EnabledChanged.
  /// </summary>
  public class ActivatableListViewItem : SelectableListViewItem
  {
    private bool m_bEnabled;

    public event EventHandler<bool> EnabledChanged;

    public bool Enabled
    {
      get { return m_bEnabled; }
      set
      {
        if (m_bEnabled == value)
          return;
        m_bEnabled = value;
        RaisePropertyChanged(() => Enabled);
        EnabledChanged?.Invoke(this, value);
      }
    }
  }

  /// <summary>
  /// A list row with a drop-down (template "DropdownItem").
  /// </summary>
  public class DropdownListViewItem : SelectableListViewItem
  {
    private System.Collections.IList m_lstItems;
    private string m_strLabel;
    private object m_objSelected;

    public System.Collections.IList DropdownItems
    {
      get { return m_lstItems; }
      set { m_lstItems = value; RaisePropertyChanged(() => DropdownItems); }
    }

    public string DropdownLabel
    {
      get { return m_strLabel; }
      set { m_strLabel = value; RaisePropertyChanged(() => DropdownLabel); }
    }

    public object SelectedDropdownValue
    {
      get { return m_objSelected; }
      set { m_objSelected = value; RaisePropertyChanged(() => SelectedDropdownValue); }
    }
  }
}
