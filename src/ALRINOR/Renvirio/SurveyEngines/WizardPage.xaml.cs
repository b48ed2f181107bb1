/*
 * The new-profile wizard's page: the current wizard page's view (the template keyed by the page's
 * view model type name) above the Previous and Next buttons of the WizardViewModel.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class WizardPage : ContentPage
    {
        /// <summary>
        /// Kept so the handler can be removed from the previous binding context when a new one
        /// arrives.
        /// </summary>
        private INotifyPropertyChanged m_viewModel;

        public WizardPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Moves the change subscription from the old view model to the new one, then shows its
        /// current page at once.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (m_viewModel != null)
                m_viewModel.PropertyChanged -= ViewModel_PropertyChanged;
            m_viewModel = BindingContext as INotifyPropertyChanged;
            if (m_viewModel != null)
                m_viewModel.PropertyChanged += ViewModel_PropertyChanged;
            ShowCurrentPage();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Matched by name only, so the view model's property must be named exactly
            // CurrentWizardPage. The view is rebuilt on the main thread.
            if (e.PropertyName == "CurrentWizardPage")
                Xamarin.Forms.Device.BeginInvokeOnMainThread(ShowCurrentPage);
        }

        private void ShowCurrentPage()
        {
            object page = (BindingContext as WizardViewModel)?.CurrentWizardPage;
            // Looks up the template under the simple type name of the page's view model. A missing
            // page, key or non-DataTemplate entry leaves the area empty.
            if (page == null || !Resources.TryGetValue(page.GetType().Name, out object template) || !(template is DataTemplate))
            {
                PageContent.Content = null;
                return;
            }
            // A fresh view is created on each change and bound to the wizard page object itself.
            var view = (View)((DataTemplate)template).CreateContent();
            view.BindingContext = page;
            PageContent.Content = view;
        }
    }
}
