/*
 * An MvvmCross adapter that picks item templates by the runtime type of each item. The map from
 * type to template comes from an IDataTemplateDictionary in the Mvx container, if one is
 * registered. The map drives both the Android view-type numbering and the template used to build
 * each bindable view.
 */
namespace ALRINOR.Renvirio.UIControls.Platform.Android
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using global::Android.Content;
    using global::Android.Runtime;
    using global::Android.Views;

    using MvvmCross.Binding.Droid.Views;
    using MvvmCross.Platform;

    public class DataTemplateSelector : MvxAdapterWithChangedEvent
    {
        /// <summary>
        /// Starts empty, so with no registered dictionary there are zero view types and callers'
        /// template ids pass through unchanged.
        /// </summary>
        private IDictionary<Type, int> m_Templates = new Dictionary<Type, int>();

        public DataTemplateSelector(Context context)
            : base(context)
        {
            Initialize();
        }

        private void Initialize()
        {
            if (Mvx.TryResolve<IDataTemplateDictionary>(out IDataTemplateDictionary dict))
            {
                m_Templates = dict;
            }
        }

        public override int GetItemViewType(int position)
        {
            try
            {
                var item = GetRawItem(position);
                var type = item?.GetType();

                // The view type is the key's index in the dictionary's key order. A null item or
                // an unregistered type gives -1.
                return m_Templates.Keys.ToList().IndexOf(type);
            }
            catch
            {
                return -1;
            }
        }

        public override int ViewTypeCount
        {
            get { return m_Templates.Count; }
        }

        protected override View GetBindableView(View convertView, object source, int templateId)
        {
            var type = source.GetType();
            // A registered type overrides the template id passed in. Unregistered types keep the
            // caller's id.
            if (m_Templates.TryGetValue(type, out int registeredTemplateId))
            {
                templateId = registeredTemplateId;
            }

            return base.GetBindableView(convertView, source, templateId);
        }
    }
}
