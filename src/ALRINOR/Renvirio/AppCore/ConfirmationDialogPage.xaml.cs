/*
 * Confirmation popup page whose layout and controls come from its paired XAML file.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.AppCore
{
	public partial class ConfirmationDialogPage : PopupDialogPage
	{
		public ConfirmationDialogPage()
		{
			// Builds the XAML-declared controls, so it must run before they are used.
			InitializeComponent();
		}
	}
}
