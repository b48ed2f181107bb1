using ALRINOR.Renvirio.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public abstract class ContentPageWithToolbar : ContentPage
    {
        protected List<ToolbarItem> m_Items; // complete list of items
        protected ToolbarItem this[string classId]
        {
            get
            {
                return m_Items.SingleOrDefault(i => i.ClassId.ToLower() == classId.ToLower());
            }
        }

        protected INotifyPropertyChanged m_Inpc;

        public void PrepareViewToolbarItems()
        {
            // store items only once
            m_Items = m_Items ?? ToolbarItems.ToList();
            ToolbarItems.Clear();
        }
        protected abstract void ViewModelPropertyChanged(string name);

        #region protected overrides
        protected override void OnAppearing()
        {
            base.OnAppearing();

            m_Inpc = this.BindingContext as INotifyPropertyChanged;
            if (m_Inpc != null)
                m_Inpc.PropertyChanged += InpcPropertyChanged;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            if (m_Inpc != null)
                m_Inpc.PropertyChanged -= InpcPropertyChanged;
        }
        private void InpcPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ViewModelPropertyChanged(e.PropertyName);
        }
        #endregion
        #region protected methods
        /// <summary>
        /// Shows items on the toolbar.
        /// The order of the classIds defines the ToolbarItem position on the toolbar.
        /// </summary>
        /// <param name="classIds">List of classIds to add to toolbar.</param>
        protected void ShowItems(params string[] classIds)
        {
            ToolbarItems.Clear();

            foreach (var classId in classIds)
            {
                // find the item out of the complete list...
                var item = this[classId];
                if(item != null && !ToolbarItems.Contains(item))
                    ToolbarItems.Add(item);
            }
        }
        #endregion
    }
}
