/*
 * Keeps a list explorer page's Add, Clear, Delete and Done toolbar items in line with the bound
 * view model's selection state and its manager's flags. The same toolbar choice is made when the
 * page appears and when a binding context arrives. ViewModelPropertyChanged then adjusts the items
 * as properties change. On a SmartNet rover every toolbar update is skipped, and back presses go
 * through the view model first.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class ListDataExplorerPage : ContentPageWithToolbar
    {

        /// <summary>
        /// Reads the m_Inpc field set in OnBindingContextChanged; the as-cast yields null if m_Inpc
        /// holds some other type.
        /// </summary>
        ListDataExplorerViewModel ViewModel
        {
            get { return m_Inpc as ListDataExplorerViewModel; }
        }
        public ListDataExplorerPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // On a rover device the method ends right after the base call, so ShowItems is never
            // reached.
            if (Xamarin.Forms.DependencyService.Get<ISystemInfo>().IsSmartNetRover())
                return;

            var viewModel = (ListDataExplorerViewModel)BindingContext;
            if (viewModel.ShouldShowToolbarItems)
            {
                // While a selection is in progress all four items are requested, otherwise only
                // Add; when the manager wants Done, ShowItems is called again with Add and Done.
                ShowItems(viewModel.SelectionStarted ? new string[] { "Add", "Clear", "Delete", "Done" } : new string[] { "Add" });
                if (viewModel.Manager.ShouldShowDoneToolbarItem)
                {
                    ShowItems(new string[] { "Add", "Done" });
                }
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Stores the new context so the ViewModel property and later property-change handling
            // see it; a context of another type throws here.
            m_Inpc = (ListDataExplorerViewModel)BindingContext;

            // Runs before the rover check, so toolbar preparation happens on every device.
            PrepareViewToolbarItems();

            if (Xamarin.Forms.DependencyService.Get<ISystemInfo>().IsSmartNetRover())
                return;

            var viewModel = (ListDataExplorerViewModel)BindingContext;
            if (viewModel.ShouldShowToolbarItems)
            {
                ShowItems(viewModel.SelectionStarted ? new string[] { "Add", "Clear", "Delete", "Done" } : new string[] { "Add" });
                if (viewModel.Manager.ShouldShowDoneToolbarItem)
                {
                    ShowItems(new string[] { "Add", "Done" });
                }
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true tells Xamarin.Forms the press was handled, so back navigation only
            // proceeds when the view model's BackButtonPressed returns true.
            if (ViewModel.BackButtonPressed())
                return base.OnBackButtonPressed();

            return true;
        }

        protected override void ViewModelPropertyChanged(string name)
        {
            if (Xamarin.Forms.DependencyService.Get<ISystemInfo>().IsSmartNetRover())
                return;

            if (name == "SelectionStarted")
            {
                if (ViewModel.SelectionStarted)
                {
                    if (ViewModel.Manager.ShouldShowDoneToolbarItem)
                    {
                        ShowItems(new string[] { "Clear", "Delete", "Done" });
                    }
                    else
                    {
                        ShowItems(new string[] { "Clear", "Delete" });
                    }
                }
                else
                {
                    ShowItems(new string[] { "Add" });

                    if (ViewModel.Manager.ShouldShowDoneToolbarItem)
                    {
                        ShowItems(new string[] { "Add", "Done" });
                    }
                }
            }
            else if (name == "ShouldShowToolbarItems")
            {
                if (!ViewModel.Manager.ShouldShowToolbarItems)
                {
                    // An empty array is passed when the manager turns toolbar items off.
                    ShowItems(new string[] { });
                }
                else
                {
                    ShowItems(new string[] { "Add" });
                    if (ViewModel.Manager.ShouldShowDoneToolbarItem)
                    {
                        ShowItems(new string[] { "Add", "Done" });
                    }
                }
            }
        }
    }
}
