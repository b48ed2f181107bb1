using System.Windows.Input;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Interface for Items of the list view in the list selection dialogs (single selection, multi-selection)
    /// </summary>
    public interface ISelectableItemViewModel
    {
        ICommand ButtonClickCommand
        {
            get;
            set;
        }

        string Description
        {
            get;
            set;
        }

        string Name
        {
            get;
            set;
        }

        RenvirioVisibility RadioButtonVisibility
        {
            get;
            set;
        }

		bool IsActive
		{
			get;
			set;
		}

		bool IsButtonClickable
		{
			get;
			set;
		}

		bool IsButtonVisible{ get; set; }
    }

}
