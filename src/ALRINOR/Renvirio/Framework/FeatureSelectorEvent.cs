namespace ALRINOR.Renvirio.Framework
{
    /// <summary>Defines all events of the IFeatureSelector</summary>
    public abstract class FeatureSelectorEvent
    {
        /// <summary>Defines an delegate to listen for closed events</summary>        
        public delegate void OnClosed();

        /// <summary>Defines an delegate to listen for change events</summary>      
        /// <param name="oldItem">The old item to change</param>
        /// <param name="newItem">The new item to replace the old item with</param>
        public delegate void OnItemChanged(IFeatureTagItem oldItem, IFeatureTagItem newItem);

        /// <summary>Defines an delegate to listen for clicked events</summary>      
        /// <param name="item">The item that was clicked</param>
        public delegate void OnItemClicked(IFeatureTagItem item);
    }
}
