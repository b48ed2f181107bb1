/*
 * Represents one correction-data server in the list. It adds a tap command and a properties
 * command to the selectable item it extends, and it shows the item's button only while the item is
 * active.
 */
using System.Windows.Input;

using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// An item in the server list that will be added based on
    /// the parameters given in 
    /// <seealso cref="NTRIPServerViewModel"/>.
    /// This adds the selection features.
    /// </summary>
    class NTRIPServerItem : SelectableListViewItem
    {
        ////Xamarin.Forms TapGestureReconignizer does not work with Android on forms 1.3
        ////http://forums.xamarin.com/discussion/3200/tapgesturerecognizer-is-not-triggered-on-xamarin-forms-1-3-0
        private ICommand tapCommand;
        private ICommand m_propertiesClickCommand;
        /// <summary>
        /// Ties button visibility to the active state, so when SelectDataServer moves the active
        /// item, the button moves with it.
        /// </summary>
        public override bool IsActive
        {
            get
            {
                return base.IsActive;
            }
            set
            {
                base.IsActive = value;
                this.IsButtonVisible = base.IsActive;
            }
        }
        public NTRIPServerItem()
        {
            tapCommand = new Xamarin.Forms.Command(OnTapped);
        }
        public ICommand TapCommand
        {
            get
            {
                return tapCommand;
            }
        }
        /// <summary>
        /// Passes the item itself to ButtonClickCommand, which AddListItems sets to SelectServer,
        /// so a tap selects this server. The command must be set before the first tap.
        /// </summary>
        void OnTapped(object s)
        {
            this.ButtonClickCommand.Execute(this);
        }
        /// <summary>
        /// Backed by a field here, and the setter raises a change notification, so a command
        /// assigned after binding still reaches the view.
        /// </summary>
        public override ICommand ShowProperties
        {
            get
            {
                return m_propertiesClickCommand;
            }
            set
            {
                m_propertiesClickCommand = value;
                RaisePropertyChanged(() => ShowProperties);
            }
        }
    }
}
