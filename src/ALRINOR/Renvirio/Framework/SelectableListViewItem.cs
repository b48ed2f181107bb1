/*
 * Holds the state of one entry in a selectable list: ID, name, description, image, attached value,
 * visibility, lock, selection and active flags, plus an optional action button with its image,
 * command and clickability. Most setters store the value and then raise a property change so bound
 * views refresh, while ID, Value and NotifyIsActiveChangedProperty store silently. Some properties
 * share storage: IsImageClickable with IsButtonClickable, ShowProperties with ButtonClickCommand,
 * and HasCommand reads IsButtonVisible. IsActive only notifies while NotifyIsActiveChangedProperty
 * is true, so that flag has to be set before the change the view should see.
 */
using System.Windows.Input;

namespace ALRINOR.Renvirio.Framework
{
  /// <summary>
  ///   Represents an item inside of a ListView (GList) that can be selected.
  /// </summary>
  /// <seealso cref="ALRINOR.Renvirio.Framework.BaseViewModel" />
  /// <seealso cref="ALRINOR.Renvirio.Framework.ISelectableItemViewModel" />
  public class SelectableListViewItem : BaseViewModel, ISelectableItemViewModel
  {
    #region Constructor

    /// <summary>
    ///   Initializes a new instance of the
    ///   <see cref="SelectableListViewItem" /> class.
    /// </summary>
    public SelectableListViewItem()
    {
    }

    #endregion Constructor

    #region Components

    private int m_nId;
    private bool m_bIsLocked;
    private string m_strName;
    private string m_strDesc;
    private bool m_bIsActive;
    private object m_objValue;
    private bool m_bIsSelected;
    /// <summary>
    /// IsVisible, IsButtonVisible and IsButtonClickable start true, so a new item is shown with an
    /// enabled button; every other flag starts false.
    /// </summary>
    private bool m_bIsVisible = true;
    private ICommand m_buttonClickCommand;
    private bool m_bIsButtonVisible = true;
    private bool m_isButtonClickable = true;
    /// <summary>
    /// Starts false, so IsActive changes stay silent until this flag is turned on.
    /// </summary>
    private bool m_bNotifyIsActiveProperty;
    private RenvirioVisibility m_radioButtonVisibility;
    private string m_strImg;
    private string m_strButtonImg;
    private bool m_bIsSettingsButtonHighlighted;

    #endregion Components

    #region Properties

    /// <summary>
    ///   Gets or sets the ID of the object.
    /// </summary>
    /// <value>The ID.</value>
    public virtual int ID
    {
      get { return m_nId; }
      set
      {
        // No change notification is raised, so a view bound to ID keeps the value it read at
        // binding time.
        m_nId = value;
      }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether changes of
    ///   <see cref="IsActive" /> raise a property change notification.
    /// </summary>
    /// <value>
    ///   <c>true</c> if changes of <see cref="IsActive" /> are notified;
    ///   otherwise, <c>false</c>.
    /// </value>
    public virtual bool NotifyIsActiveChangedProperty
    {
      get { return m_bNotifyIsActiveProperty; }
      set
      {
        m_bNotifyIsActiveProperty = value;
      }
    }

    public virtual bool IsImageClickable
    {
      get { return IsButtonClickable; }
      set
      {
        // Writes through to IsButtonClickable, whose setter already notifies that name; the second
        // notification lets views bound to IsImageClickable refresh too. Setting IsButtonClickable
        // directly does not notify IsImageClickable.
        IsButtonClickable = value;
        RaisePropertyChanged(() => IsImageClickable);
      }
    }

    public virtual bool IsLocked
    {
      get { return m_bIsLocked; }
      set
      {
        m_bIsLocked = value;
        RaisePropertyChanged(() => IsLocked);
      }
    }

    public virtual bool IsSelected
    {
      get { return m_bIsSelected; }
      set
      {
        m_bIsSelected = value;
        RaisePropertyChanged(() => IsSelected);
      }
    }

    public virtual bool IsVisible
    {
      get { return m_bIsVisible; }
      set
      {
        m_bIsVisible = value;
        RaisePropertyChanged(() => IsVisible);
      }
    }

    public virtual object Value
    {
      get { return m_objValue; }
      set
      {
        // Stored without a change notification, so bound views do not see later writes.
        m_objValue = value;
      }
    }

    public virtual string Image
    {
      get { return m_strImg; }
      set
      {
        // Null is turned into an empty string, so after any write the getter never returns null;
        // before the first write it is still null. Example: setting Image to null leaves Image
        // equal to "".
        m_strImg = value ?? string.Empty;
        RaisePropertyChanged(() => Image);
      }
    }

    public virtual string ButtonImage
    {
      get { return m_strButtonImg; }
      set
      {
        m_strButtonImg = value;
        RaisePropertyChanged(() => ButtonImage);
      }
    }

    public virtual ICommand ShowProperties
    {
      get { return ButtonClickCommand; }
      // Writes through to ButtonClickCommand, so only a ButtonClickCommand change is notified,
      // never ShowProperties itself.
      set { ButtonClickCommand = value; }
    }

    public RenvirioVisibility RadioButtonVisibility
    {
      get { return m_radioButtonVisibility; }
      set
      {
        m_radioButtonVisibility = value;
        RaisePropertyChanged(() => RadioButtonVisibility);
      }
    }

    public virtual ICommand ButtonClickCommand
    {
      get { return m_buttonClickCommand; }
      set
      {
        m_buttonClickCommand = value;
        RaisePropertyChanged(() => ButtonClickCommand);
      }
    }

    public bool IsButtonClickable
    {
      get { return m_isButtonClickable; }
      set
      {
        m_isButtonClickable = value;
        RaisePropertyChanged(() => IsButtonClickable);
      }
    }

    public virtual bool IsButtonVisible
    {
      get { return m_bIsButtonVisible; }
      set
      {
        m_bIsButtonVisible = value;
        RaisePropertyChanged(() => IsButtonVisible);
      }
    }

    /// <summary>
    ///   Gets or sets the name property.
    /// </summary>
    /// <value>The name.</value>
    public virtual string Name
    {
      get { return m_strName; }
      set
      {
        m_strName = value;
        RaisePropertyChanged(() => Name);
      }
    }

    /// <summary>
    ///   Gets or sets the description property.
    /// </summary>
    /// <value>The description.</value>
    public virtual string Description
    {
      get { return m_strDesc; }
      set
      {
        m_strDesc = value;
        RaisePropertyChanged(() => Description);
      }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether this instance is active.
    /// </summary>
    /// <value>A value indicating whether this instance is active.</value>
    public virtual bool IsActive
    {
      get { return m_bIsActive; }
      set
      {
        m_bIsActive = value;
        // The flag is read at the moment of the write: with it false the value still changes but
        // no view is told, and turning it on afterwards does not resend the earlier change.
        if (m_bNotifyIsActiveProperty)
        {
          RaisePropertyChanged(() => IsActive);
        }
      }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether this instance has
    ///   been highlighted because the settings is currently active or not.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is active, otherwise, <c>false</c>.
    /// </value>
    public virtual bool IsSettingsButtonHighlighted
    {
      get { return m_bIsSettingsButtonHighlighted; }
      set
      {
        m_bIsSettingsButtonHighlighted = value;
        RaisePropertyChanged(() => IsSettingsButtonHighlighted);
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has command.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance has command; otherwise, <c>false</c>.
    /// </value>
    public virtual bool HasCommand
    {
      // Mirrors IsButtonVisible and does not look at ButtonClickCommand, so an item with a visible
      // button and a null command still reports true; no notification is raised for HasCommand
      // when IsButtonVisible changes.
      get { return IsButtonVisible; }
    }

    #endregion Properties
  }
}
