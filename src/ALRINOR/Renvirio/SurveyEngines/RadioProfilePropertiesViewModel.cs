/*
 * Shows the properties of the current radio realtime profile. It extends the base RTK properties
 * list with a radio device entry at the front and an auto-connect entry at the end. The
 * constructor takes the current profile from the survey engine's profile manager and labels both
 * new entries with the Bluetooth connection's name. It also subscribes to messenger notifications,
 * so the device entry's description follows later name changes. Tapping the device entry opens the
 * Bluetooth devices view on a background task; other entries go to the base class. The finalizer
 * drops the subscription.
 */
using log4net;
using System;
using System.Windows.Input;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.GNSS;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using ALRINOR.Renvirio.GNSS.Realtime;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
        internal class RadioProfilePropertiesViewModel : RadioRTKPropertiesViewModel
        {
                private ICommand m_cmdShowDeviceProperties;
                /// <summary>
                /// The token is kept so the finalizer can unsubscribe with it.
                /// </summary>
                private readonly MvxSubscriptionToken m_mvxSubToken;
                private SelectableListViewItem m_setBluetoothDevice;

                public string Title
                {
                        get;
                        private set;
                }

                IRenvirioApplication m_zcApp = DependencyService.Get<IRenvirioApplication> ();

                public RadioProfilePropertiesViewModel ()
                {
                        try
                        {
                                // Title has a private setter and is set only here.
                                Title = Strings.ProfileProperties;
                                // Subscribe for a notification
                                IMvxMessenger messenger = Mvx.Resolve<IMvxMessenger>();
                                // The subscription is made before the profile is read, so it stays
                                // in place even if building the list below fails.
                                this.m_mvxSubToken = messenger.Subscribe<MvxNotificationMessage>(this.OnNotificationMessage);

                                IRealtimeProfile prof = 
                                        ( m_zcApp.SurveyEngine as IGNSSSurveyEngine2 ).ProfileManager.CurrentProfile;
                                IRealtimeSourceConnection conn = prof.Device.SourceConnection;
                                Profile = prof;

                                m_cmdShowDeviceProperties = new MvxCommand ( ShowDeviceProperties );

                                // The device connection is treated as a Bluetooth connection, and
                                // its name becomes the description of both new entries.
                                IBluetoothConnection bconn = prof.Device.DeviceConnection as IBluetoothConnection;

                                // The entry is labelled as a beacon radio or a plain radio,
                                // depending on the profile's device type.
                                m_setBluetoothDevice = new SelectableListViewItem()
                                { Name = prof.Device is Devices.IBeaconRadio ? Strings.RadioBeacon : Strings.Radio,
                                        Description = bconn.Name,
                                        IsButtonVisible = true,
                                        IsButtonClickable = true,
                                        RadioButtonVisibility = RenvirioVisibility.Visiblle,
                                        ShowProperties = m_cmdShowDeviceProperties
                                };

                                RTKAutoConnectItem autoConnect = new RTKAutoConnectItem ()
                                {
                                        Name = Strings.SBASAutoConnect,
                                        Description = bconn.Name,
                                        AutoConnect = prof.AutoConnect
                                };

                                // The device entry goes in front of the items the base class
                                // already holds and auto-connect goes last, before the list is
                                // published through Items.
                                m_lstSettingsItems.Insert ( 0, m_setBluetoothDevice );
                                m_lstSettingsItems.Add ( autoConnect );

                                Items = m_lstSettingsItems;

                        }
                        catch ( Exception ex )
                        {
                                log.Error ( null, ex );
                        }
                }

                /// <summary>
                /// Removing the subscription is best effort; any error during finalization is
                /// swallowed.
                /// </summary>
                ~RadioProfilePropertiesViewModel ()
                {
                        try
                        {
                                if ( m_mvxSubToken != null )
                                {
                                        IMvxMessenger messenger = Mvx.Resolve<IMvxMessenger>();
                                        messenger.Unsubscribe<MvxNotificationMessage>(this.m_mvxSubToken);

                                }
                        }
                        catch
                        {
                        }
                }

                protected override void ShowSettingsView ( SelectableListViewItem settingsItem )
                {
                        try
                        {
                                // Entries are matched by Name, so any item with the device entry's
                                // name is routed to the device view.
                                if ( settingsItem.Name == m_setBluetoothDevice.Name )
                                {
                                        ShowDeviceProperties ();
                                }
                                else
                                {
                                        base.ShowSettingsView ( settingsItem );
                                }
                        }
                        catch ( Exception ex )
                        {
                                log.Error ( null, ex );
                        }
                }

                void ShowDeviceProperties ()
                {
                        // IsButtonClickable serves as the re-entry guard. It is cleared before the
                        // view opens and set back 200 ms later, so taps in that window are
                        // ignored. If opening the view throws, it is set back at once.
                        if ( m_setBluetoothDevice.IsButtonClickable )
                        {
                                // Added to exclude the subsequent clicks
                                m_setBluetoothDevice.IsButtonClickable = false;
                                System.Threading.Tasks.Task.Factory.StartNew ( () => {
                                        try
                                        {
                                                ShowView<BluetoothDevicesViewModel>();
                                                System.Threading.Tasks.Task.Factory.StartNew ( async () => {
                                                        await System.Threading.Tasks.Task.Delay ( 200 );
                                                        m_setBluetoothDevice.IsButtonClickable = true;
                                                } );
                                        }
                                        catch ( Exception ex )
                                        {
                                                log.Error ( null, ex );
                                                m_setBluetoothDevice.IsButtonClickable = true;
                                        }
                                } );
                        }
                }

                void OnNotificationMessage ( MvxNotificationMessage message )
                {
                        try
                        {
                                // Only the Bluetooth radio attribute message is handled, and other
                                // message IDs are ignored. Its Parameters carry the connection
                                // whose name now describes the device entry.
                                if ( message.Id == MvxNotificationMessage.MessageId.BluetoothRadioAttributeChanged )
                                {
                                        IBluetoothConnection bconn = message.Parameters as IBluetoothConnection;
                                        m_setBluetoothDevice.Description = bconn.Name;
                                }
                        }
                        catch ( Exception ex )
                        {
                                log.Error ( null, ex );
                        }
                }
        }
}
