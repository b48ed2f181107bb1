/*
 * Popup for a CompositeDialogViewModel: shows the view of its Content view model (the page named
 * like the view model, "XViewModel" -> "XPage" or "XView", else the app's template keyed by the view
 * model's type name) between the title and the Ok/Cancel buttons.
 */
using System;
using System.ComponentModel;
using System.Linq;
using ALRINOR.Renvirio.Framework;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.AppCore
{
    public partial class CompositeDialogPage : PopupDialogPage
    {
        /// <summary>
        /// Holds the view model whose PropertyChanged this page is subscribed to, so that
        /// subscription can be removed when the binding context changes.
        /// </summary>
        private CompositeDialogViewModel m_viewModel;

        public CompositeDialogPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Unsubscribing from the previous view model first means a replaced view model no
            // longer triggers ShowContent on this page.
            if (m_viewModel != null)
                m_viewModel.PropertyChanged -= ViewModel_PropertyChanged;
            m_viewModel = BindingContext as CompositeDialogViewModel;
            if (m_viewModel != null)
                m_viewModel.PropertyChanged += ViewModel_PropertyChanged;
            // Runs even when the new context is not a CompositeDialogViewModel; then content is
            // null and the host is cleared.
            ShowContent();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CompositeDialogViewModel.Content))
                ShowContent();
        }

        private void ShowContent()
        {
            object content = m_viewModel?.Content;
            View view = content as View;
            if (view == null && content != null)
            {
                string baseName = content.GetType().Name;
                // Example: OrderViewModel becomes Order, so OrderPage or OrderView is searched
                // for.
                if (baseName.EndsWith("ViewModel"))
                    baseName = baseName.Substring(0, baseName.Length - "ViewModel".Length);
                // Only the content's own assembly is searched, the first matching type wins, and
                // it needs a public parameterless constructor.
                Type viewType = content.GetType().Assembly.GetTypes().FirstOrDefault(t =>
                    (t.Name == baseName + "Page" || t.Name == baseName + "View") &&
                    (typeof(ContentPage).IsAssignableFrom(t) || typeof(View).IsAssignableFrom(t)) && t.GetConstructor(Type.EmptyTypes) != null);
                if (viewType != null)
                {
                    object instance = Activator.CreateInstance(viewType);
                    view = instance as View;
                    // A page's content is detached from the page so it can be placed into
                    // ContentHost.
                    if (instance is ContentPage page)
                    {
                        view = page.Content;
                        page.Content = null;
                    }
                    view.BindingContext = content;
                }
                else if (Application.Current?.Resources.TryGetValue(content.GetType().Name, out object template) == true && template is DataTemplate)
                {
                    // A template whose content is not a View leaves view null, so the host is
                    // cleared.
                    view = ((DataTemplate)template).CreateContent() as View;
                    if (view != null)
                        view.BindingContext = content;
                }
            }
            // Content that is already a View is shown as it is, with its binding context
            // unchanged.
            ContentHost.Content = view;
        }
    }
}
