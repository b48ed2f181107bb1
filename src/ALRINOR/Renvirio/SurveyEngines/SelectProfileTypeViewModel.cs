/*
 * Lets the user pick the kind of realtime profile in a wizard, then attaches a matching new device
 * and source connection to the profile passed in through Parameters. The constructor lists the
 * Internet type on iOS, and Internet, Radio and Beacon on Android, and watches each item's
 * IsActive. Choosing an item, through the SelectProfileType command or by an item turning active,
 * makes it the only active item and replaces the profile's Device and SourceConnection. Setting
 * Parameters preselects the item matching the profile's type. Wizard returns an Internet or Radio
 * wizard chosen by the connection type.
 */
using MvvmCross.Platform;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Devices;
using ALRINOR.Renvirio.GNSS;
using MvvmCross.Core.ViewModels;
using ALRINOR.Renvirio.GNSS.Realtime;
using log4net;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
        internal class SelectProfileTypeViewModel : BaseViewModel, IWizardPage
        {
                // Field
                String m_strName;
                String m_strTitle = Strings.SelectProfType;
                object[] m_arrParams;
                String m_strDescription;
                IRealtimeProfile m_rtkProfile;
                private SelectableListViewItem m_itemRadioProfile;
                private SelectableListViewItem m_itemBeaconProfile;
                private SelectableListViewItem m_itemInternetProfile;
                private MvxCommand<SelectableListViewItem> m_showSettingsCmd;

                static readonly ILog log = LogManager.GetLogger (typeof(SelectProfileTypeViewModel));

                public SelectProfileTypeViewModel ()
                {
                        try
                        {
                                // NotifyIsActiveChangedProperty is set on every item, and
                                // ActiveChanged below listens for IsActive changes.
                                m_itemInternetProfile = new SelectableListViewItem ()
                                { 
                                        Name = Strings.InternetProfName,
                                        Description = Strings.InternetProfileDesc,
                                        NotifyIsActiveChangedProperty = true,
                                        IsButtonVisible = false
                                };
                                m_itemRadioProfile = new SelectableListViewItem ()
                                { 
                                        Name = Strings.RadioProfName,
                                        Description = Strings.RadioProfileDesc,
                                        NotifyIsActiveChangedProperty = true,
                                        IsButtonVisible = false
                                };
                                m_itemBeaconProfile = new SelectableListViewItem ()
                                { 
                                        Name = Strings.BeaconProfName,
                                        Description = Strings.BeaconProfileDesc,
                                        NotifyIsActiveChangedProperty = true,
                                        IsButtonVisible = false
                                };

                                m_itemInternetProfile.Image = "Rtk_Internet";
                                m_itemRadioProfile.Image = "Rtk_Radio";
                                m_itemBeaconProfile.Image = "Rtk_Beacon";

                                SelectableListViewItem[] arrTmpItems = null;
                                // On any platform other than iOS or Android, arrTmpItems stays
                                // null. The list then stays empty and no item handlers are
                                // attached.
                                switch ( Xamarin.Forms.Device.RuntimePlatform )
                                {
                                        case Xamarin.Forms.Device.iOS:
                                                {
                                                        arrTmpItems = new SelectableListViewItem[] {
                                                                m_itemInternetProfile
                                            };
                                                }
                                                break;
                                        case Xamarin.Forms.Device.Android:
                                                {
                                                        arrTmpItems = new SelectableListViewItem[] {
                                                                m_itemInternetProfile,
                                                m_itemRadioProfile,
                                                m_itemBeaconProfile
                                            };
                                                }
                                                break;
                                }
                                if ( arrTmpItems != null )
                                {
                                        foreach ( SelectableListViewItem item in arrTmpItems )
                                        {
                                                m_lstProfileTypeItems.Add ( item );
                                                item.PropertyChanged += ActiveChanged;
                                        }
                                }

                                Items = m_lstProfileTypeItems;
                        }
                        catch ( Exception ex )
                        {
                                log.Error ( ex );
                        }
                }

                /// <summary>
                /// This flag is set while the class itself changes IsActive, so the resulting
                /// change events do not start another selection.
                /// </summary>
                bool m_IsActiveChanging = false;

                /// <summary>
                /// The handler reacts only when an item turns active. An item turning inactive, or
                /// any other property change, is ignored. For example, tapping the Radio item sets
                /// its IsActive; this handler raises the flag, and SetProfileType clears the others
                /// and builds the radio device. The IsActive change made in there comes back to
                /// this handler while the flag is set and does nothing.
                /// </summary>
                private void ActiveChanged ( object sender, PropertyChangedEventArgs e )
                {
                        SelectableListViewItem item = sender as SelectableListViewItem;
                        if (item != null && e.PropertyName == "IsActive" && item.IsActive)
                        {
                                if (!m_IsActiveChanging)
                                {
                                        m_IsActiveChanging = true;
                                        SetProfileType (item);
                                        m_IsActiveChanging = false;
                                }
                        }
                }

                ObservableCollection<SelectableListViewItem> m_lstProfileTypeItems = new ObservableCollection<SelectableListViewItem> ();

                public ObservableCollection<SelectableListViewItem> Items
                {
                        get
                        {
                                return m_lstProfileTypeItems;
                        }
                        set
                        {
                                // Replacing the collection does not move the PropertyChanged
                                // handlers; only the items added in the constructor are watched.
                                m_lstProfileTypeItems = value;
                                RaisePropertyChanged ( () => this.Items );
                        }
                }

                private MvxCommand<SelectableListViewItem> m_cmdSelProfileType;

                public ICommand SelectProfileType
                {
                        get
                        {
                                // The command is created on first read and reused on every later
                                // read.
                                m_cmdSelProfileType = m_cmdSelProfileType ?? 
                                        new MvxCommand<SelectableListViewItem> ( SetProfileType );
                                return m_cmdSelProfileType;
                        }
                }

                void SetProfileType ( SelectableListViewItem item )
                {
                        try
                        {
                                // Every other active item is cleared first. Afterwards the chosen
                                // item is the only active one among the listed items.
                                foreach ( SelectableListViewItem itemOld in m_lstProfileTypeItems )
                                {
                                        if ( itemOld.IsActive )
                                        {
                                                itemOld.IsActive = false;
                                        }
                                }

                                item.IsActive = true;
                                
                                // The type is recognised by the item's Name. Each branch asks
                                // DependencyService for new instances, so choosing a type again
                                // replaces the profile's earlier device and connection. Radio and
                                // Beacon both use a radio connection and differ only in the
                                // device: IRadio versus IBeaconRadio.
                                if ( item.Name == m_itemInternetProfile.Name )
                                {
									m_rtkProfile.Device = (IRealtimeDevice) DependencyService.Get<IMobilePhone> ( DependencyFetchTarget.NewInstance );
									m_rtkProfile.Device.SourceConnection = (IRealtimeSourceConnection) DependencyService.Get<IInternetConnection> ( DependencyFetchTarget.NewInstance );
                                }
                                else if ( item.Name == m_itemRadioProfile.Name )
                                {
									m_rtkProfile.Device = (IRealtimeDevice) DependencyService.Get<IRadio> ( DependencyFetchTarget.NewInstance );
									m_rtkProfile.Device.SourceConnection = (IRealtimeSourceConnection) DependencyService.Get<IRadioConnection> ( DependencyFetchTarget.NewInstance );
                                }
                                else if ( item.Name == m_itemBeaconProfile.Name )
                                {
									m_rtkProfile.Device = (IRealtimeDevice) DependencyService.Get<IBeaconRadio> ( DependencyFetchTarget.NewInstance );
									m_rtkProfile.Device.SourceConnection = (IRealtimeSourceConnection) DependencyService.Get<IRadioConnection> ( DependencyFetchTarget.NewInstance );
                                }
                        }
                        catch ( Exception ex )
                        {
                                // The active marks change before the profile is touched. If the
                                // profile is not yet set or a lookup fails, the list shows the
                                // choice while the profile keeps its old device.
                                log.Error ( ex );
                        }
                }

                public string Title
                {
                        get
                        {
                                return m_strTitle;
                        }
                        set
                        {
                                m_strTitle = value;
                                base.RaisePropertyChanged(() => this.Title);
                        }
                }

                public void Activate ()
                {
                }

                /// <summary>
                /// Nothing is checked on leaving this page, because the device was already set when
                /// the item was chosen.
                /// </summary>
                public bool Deactivate ( PageNavigationType eType )
                {
                        return true;
                }

                public bool HasWizard ()
                {
                        // Signals that a further wizard follows, supplied by the Wizard property.
                        return true;
                }

                public object[] Parameters
                {
                        get
                        {
                                return m_arrParams;
                        }
                        set
                        {
                                // The last IRealtimeProfile in the array becomes the edited
                                // profile. A null array or a missing profile throws inside this
                                // block and is only logged.
                                m_arrParams = value;
                                try
                                {
                                        foreach ( object param in m_arrParams )
                                        {
                                                if ( param is IRealtimeProfile )
                                                {
                                                        m_rtkProfile = param as IRealtimeProfile;
                                                }
                                        }

                                        // The Internet item is the default, so any type other than
                                        // Internet, NTRIP or Radio preselects it. Radio profiles
                                        // choose between the beacon and plain radio items by the
                                        // device's type; this holds on iOS too, where those items
                                        // are not listed.
                                        SelectableListViewItem item =  m_itemInternetProfile;
                                        if ( m_rtkProfile.Type == RealtimeProfileType.Internet ||
                                                m_rtkProfile.Type == RealtimeProfileType.NTRIP )
                                        {
                                                item = m_itemInternetProfile;
                                        }
                                        else if ( m_rtkProfile.Type == RealtimeProfileType.Radio )
                                        {
                                                item = m_rtkProfile.Device is IBeaconRadio ? m_itemBeaconProfile : m_itemRadioProfile;
                                        }
                                        // A profile with no device or no connection gets new ones
                                        // for the preselected type. A profile that already has
                                        // both keeps them; only the active marks are set, with the
                                        // flag raised so ActiveChanged does not rebuild the
                                        // device. For example, editing a radio profile whose
                                        // device is an IBeaconRadio marks the Beacon item and
                                        // leaves the existing device and connection as they are.
                                        if ( m_rtkProfile.Device == null || m_rtkProfile.Device.SourceConnection == null )
                                        {
                                                SetProfileType ( item );
                                        }
                                        else
                                        {
                                                m_IsActiveChanging = true;
                                                foreach ( SelectableListViewItem other in m_lstProfileTypeItems )
                                                {
                                                        other.IsActive = other == item;
                                                }
                                                m_IsActiveChanging = false;
                                        }
                                }
                                catch ( Exception ex )
                                {
                                        log.Error ( ex );
                                }
                        }
                }

                // IWizardPage Members
                public IWizard Wizard
                {
                        get
                        {
                                // A new wizard is built on every read, chosen by the current
                                // source connection. Internet connections get an InternetWizard,
                                // any other non-null connection gets a RadioWizard, and both
                                // receive this page's Parameters. With no connection, no wizard is
                                // built, the Parameters assignment fails, the error is logged and
                                // null is returned.
                                IWizard wizard = null;
                                try
                                {
                                        IRealtimeSourceConnection conn = m_rtkProfile.Device.SourceConnection;
                                        // If the connection is internet
                                        if ( conn is IInternetConnection )
                                        {
                                                wizard = new InternetWizard ();
                                        }
                                        else if ( conn != null )
                                        {
                                                wizard = new RadioWizard ();
                                        }
                                        wizard.Parameters = this.Parameters;
                                }
                                catch ( Exception ex )
                                {
                                        log.Error ( ex );
                                }
                                return wizard;
                        }
                }
        }

}
