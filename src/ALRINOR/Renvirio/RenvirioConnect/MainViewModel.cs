/*
 * Drives the main screen that shows the live position of the survey engine's current device as a
 * settings-style list: a position group (two coordinate rows, height, the two accuracies, the
 * antenna/device row and, when the device supports coordinate systems, a coordinate-system row)
 * plus a system group of navigation rows. The constructor wires device, positioning, messenger and
 * settings-change events, and each of them funnels into UpdatePositionData. That method projects
 * the incoming GNSS position into the device's spatial reference and stores it in m_CurrentPoint,
 * then rewrites the row subtitles from the formatted getters. OnSurveyDeviceChanged moves every
 * device and positioning handler to a newly selected device. Rows are addressed by fixed index
 * throughout, so their order in Items is part of the contract.
 */
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Utilities;
using ALRINOR.Renvirio.XForms;
using log4net;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using ALRINOR.Renvirio.SurveyEngines;
using ALRINOR.SystemUtilities;

namespace ALRINOR.Renvirio.RenvirioConnect
{
    public class MainViewModel : BaseViewModel
    {
        /// <summary>
        /// One logger shared by all instances; most caught exceptions in this class are written
        /// here, while several handlers swallow theirs silently.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(MainViewModel));

        public string Title { get; set; } = "Alrinor Renvirio Connect";

        /// <summary>
        /// Because MainViewModel inherits from BaseViewModel, we can access
        /// lots of convenience properties and methods. Similar to a
        /// UIViewController in iOS; each view model should be in charge of its
        /// own behavior and how it relates to the View.
        /// </summary>
        public MainViewModel()
        {
            // All setup runs inside one try, so an exception at any step ends setup at that point
            // and is only logged; later subscriptions are then not made.
            try
            {
                NavigationInstance = DependencyService.Get<IRenvirioNavigation>(DependencyFetchTarget.GlobalInstance);

                // m_zcApp is a field initializer, and C# runs those before the constructor body,
                // so it is already resolved here.
                m_SurveyEngine = m_zcApp.SurveyEngine;
                (m_SurveyEngine as ISurveyEngineEvents).OnSurveyDeviceChanged += OnSurveyDeviceChanged;
                // The device is cached so that OnSurveyDeviceChanged can detach its handlers when
                // the engine switches devices.
                m_Device = m_SurveyEngine.Device;

                (m_Device as ISurveyDeviceEvents).OnConnected += DeviceEvent;
                (m_Device as ISurveyDeviceEvents).OnConnect += DeviceConnectingEvent;
                (m_Device as ISurveyDeviceEvents).OnDisconnected += DeviceEvent;

                // Row order matters: Items[0] rows 0 to 5 are read and written by index elsewhere
                // (0/1 coordinates, 2 height, 3 vertical accuracy, 4 horizontal accuracy, 5
                // antenna/device status).
                Items = new ObservableCollection<SettingsGroupViewModel>()
                {
                    new SettingsGroupViewModel{  Name = SurveyEngines.Strings.SettingCatPosition,
                        Items = new List<SettingsItemViewModel>
                        {
                            new SettingsItemViewModel { Title = AppCore.Strings.Latitude },
                            new SettingsItemViewModel { Title = AppCore.Strings.Longitude },
                            new SettingsItemViewModel { Title = AppCore.Strings.Height },
                            new SettingsItemViewModel { Title = AppCore.Strings.VerticalAccuracy },
                            new SettingsItemViewModel { Title = AppCore.Strings.HorizontalAccuracy },
                            new SettingsItemViewModel { Title = SurveyEngines.Strings.SetAntennaTitle,
                                SelectedCommand = new MvxCommand(() =>
                                {
                                    // The animation-state getter and setter read and write
                                    // IsSelected of this same row (Items[0] index 5), so the row's
                                    // selection flag is what PerformActionAnimated toggles; the
                                    // antenna search view opens when it finishes.
                                    PerformActionAnimated(
                                        doOnFinished: () =>
                                        {
                                            ShowView<AntennaSearchViewModel>();
                                        },
                                        animationRunning: () => (Items[0].Items as List<SettingsItemViewModel>)[5].IsSelected,
                                        setAnimationRunning: (bool val) =>
                                        {
                                            (Items[0].Items as List<SettingsItemViewModel>)[5].IsSelected = val;
                                        },
                                        haptic: false
                                    );
                                })
                            },
                        }
                    },
                    new SettingsGroupViewModel
                    {
                        Name = AppCore.Strings.System.ToUpper(),
                        Items = new List<SettingsItemViewModel>
                        {
                            new SettingsItemViewModel { Title = SurveyEngines.Strings.SetAboutTitle,
                                SelectedCommand = new MvxCommand(() =>
                                {
                                // Same pattern for the system group's row 0, using that row's
                                // IsSelected flag and ending on the about view.
                                PerformActionAnimated(
                                        doOnFinished: () =>
                                        {
                                            ShowView<AboutRenvirioConnectViewModel>();
                                        },
                                        animationRunning: () => (Items[1].Items as List<SettingsItemViewModel>)[0].IsSelected,
                                        setAnimationRunning: (bool val) =>
                                        {
                                            (Items[1].Items as List<SettingsItemViewModel>)[0].IsSelected = val;
                                        },
                                        haptic: false
                                    );
                                })
                            },
                            new SettingsItemViewModel { Title = SurveyEngines.Strings.TitleSettings,
                                SelectedCommand = new MvxCommand(() =>
                                {
                                // Same pattern for system row 1, opening the settings view.
                                PerformActionAnimated(
                                        doOnFinished: () =>
                                        {
                                            ShowView<RenvirioConnectSettingsViewModel>();
                                        },
                                        animationRunning: () => (Items[1].Items as List<SettingsItemViewModel>)[1].IsSelected,
                                        setAnimationRunning: (bool val) =>
                                        {
                                            (Items[1].Items as List<SettingsItemViewModel>)[1].IsSelected = val;
                                        },
                                        haptic: false
                                    );
                                })
                            }
                        }
                    }
                };

                /// Init View for Device and SpatialReference
                if (m_Device is ICoordinateSystemSupport)
                {
                    // The coordinate-system row exists only for devices implementing
                    // ICoordinateSystemSupport; it is appended as Items[0] index 6, the index its
                    // own command and CheckSpatialReference rely on.
                    m_crdSysSettingsItem = new SettingsItemViewModel
                    {
                        Title = SurveyEngines.Strings.CoordinateSystem,
                        Subtitle = (m_Device as ICoordinateSystemSupport)
                        .SpatialReference.Name,
                        SelectedCommand = new MvxCommand(() =>
                        {
                            PerformActionAnimated(
                                doOnFinished: () =>
                                {
                                    ShowView<SpatialReferenceViewModel>();
                                },
                                animationRunning: () => (Items[0].Items as List<SettingsItemViewModel>)[6].IsSelected,
                                setAnimationRunning: (bool val) =>
                                {
                                    (Items[0].Items as List<SettingsItemViewModel>)[6].IsSelected = val;
                                },
                                haptic: false
                            );
                        })
                    };
                    // A reference is also kept in m_crdSysSettingsItem so the settings-changed
                    // handler can update its subtitle without indexing.
                    Items[0].Items.Add(m_crdSysSettingsItem);
                }

                /// Setup Position Information
                m_Positioning = m_Device as IGNSSPositioningSystem;
                m_SourceRef = new ScalarReferenceFactoryClass().GetScalarReferenceByType((int)alrinorScalarReferenceType.alrinorUnitMeters);
                // A delegate rather than a stored value, so the length unit is looked up from the
                // current system settings on each call.
                m_TargetRef = () =>
                {
                    IUnitSettings lengthUnit = (RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.UnitSettings")
                        as IUnitSettings);
                    return lengthUnit.UnitOfLength;
                };
                (m_Positioning as IGNSSPositioningSystemEvents).OnNewPosition += UpdatePositionData;
                (m_Positioning as IGNSSPositioningSystemEvents).OnPositionLost += OnPositionLost;
                // MvvmCross call that makes property-change notifications be raised on the UI
                // thread, which matters because the handlers below run on device events.
                ShouldAlwaysRaiseInpcOnUserInterfaceThread();
                // Passing null clears the point, so the value rows start as "..." and row 5 shows
                // the current connection state.
                UpdatePositionData(null); ///< set once initially

                // MvvmCross messenger subscriptions are weak by default and end when the token is
                // collected, so the token is held in a field for the lifetime of the view model.
                m_mvxSubToken = Mvx.Resolve<IMvxMessenger>().Subscribe<SpatialReferenceSelectedMessage>(OnSpatialReferenceSelected);
                // Settings changed subscription
                MessagingCenter.Subscribe<ISettingsManagementService>(this, SettingsManagementEvent.BusySettingChanged.ToString(), (sender) =>
                {
                    // On a busy-setting change the spatial reference is re-read from the engine
                    // through ISurveyEngine2 and both the subtitle and the coordinate titles are
                    // refreshed; failures are logged.
                    try
                    {
                        var spatialReference = ((ISurveyEngine2)m_SurveyEngine).SpatialReference;
                        m_crdSysSettingsItem.Subtitle = spatialReference.Name;
                        CheckSpatialReference(spatialReference);
                    }
                    catch (Exception e)
                    {
                        log.Error(e);
                    }
                });
                // Sets the initial coordinate row titles from the device's reference at
                // construction.
                CheckSpatialReference((m_Device as ICoordinateSystemSupport).SpatialReference);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Handler for a reference picked in the spatial reference view; only the titles and row 6
        /// subtitle change, and the coordinate values refresh on the next position.
        /// </summary>
        void OnSpatialReferenceSelected(SpatialReferenceSelectedMessage obj)
        {
            CheckSpatialReference(obj.SpatialReference);
        }

        /// <summary>
        /// A projected reference gives rows 0/1 the titles Easting/Northing, any other gives
        /// Latitude/Longitude; it writes row 6, so it expects the coordinate-system row to exist.
        /// </summary>
        void CheckSpatialReference(ISpatialReference spRef)
        {
            if (trycast<IProjectedCoordinateSystem>.obj(spRef))
            {
                (Items[0].Items as List<SettingsItemViewModel>)[0].Title = AppCore.Strings.Easting;
                (Items[0].Items as List<SettingsItemViewModel>)[1].Title = AppCore.Strings.Northing;
            }
            else
            {
                (Items[0].Items as List<SettingsItemViewModel>)[0].Title = AppCore.Strings.Latitude;
                (Items[0].Items as List<SettingsItemViewModel>)[1].Title = AppCore.Strings.Longitude;
            }
            (Items[0].Items as List<SettingsItemViewModel>)[6].Subtitle = spRef.Name;
        }

        /// <summary>
        /// Clearing the point makes every value getter return "..." until a new position arrives.
        /// </summary>
        void OnPositionLost()
        {
            try
            {
                m_CurrentPoint = null;
                UpdatePositionData(null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles both connect and disconnect; the point is cleared only when the device now
        /// reports disconnected, and subtitles are always refreshed so row 5 shows the new state.
        /// </summary>
        private void DeviceEvent()
        {
            try
            {
                if (!IsConnected)
                {
                    m_CurrentPoint = null;
                }
                UpdatePositionData(null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A null position clears the point; otherwise the position is projected into the device's
        /// spatial reference, and the titles follow whether that reference is projected.
        /// </summary>
        void UpdatePositionData(IGNSSPosition pos)
        {
            try
            {
                // casted from the device spatial Reference:
                // IProjected => Easting & Northing otherwise Lat/Long
                IProjectedCoordinateSystem projected = null;
                IGeographicCoordinateSystem geographic = null;

                // Becomes true only when projection fails and the datum has a geoid; rows 0 to 2
                // then show the geoid-model message instead of values.
                var pointAccuracy = false;

                if (pos == null)
                {
                    m_CurrentPoint = null;
                }
                else
                {
                    alrinorPointType pType = alrinorPointType.alrinorGeocentric;

                    // The existing point object is reused, since Project writes its result into
                    // the point passed to it.
                    m_CurrentPoint = m_CurrentPoint ?? new PointClass();

                    projected = cast<IProjectedCoordinateSystem>
                        .obj((m_Device as ICoordinateSystemSupport).SpatialReference);

                    if (projected != null)
                    {
                        (Items[0].Items as List<SettingsItemViewModel>)[0].Title = AppCore.Strings.Easting;
                        (Items[0].Items as List<SettingsItemViewModel>)[1].Title = AppCore.Strings.Northing;

                        // A projected system yields grid coordinates, and its datum is taken from
                        // its underlying geographic system.
                        geographic = projected.GeographicCoordinateSystem;
                        pType = alrinorPointType.alrinorGridCoords;
                    }
                    else
                    {
                        (Items[0].Items as List<SettingsItemViewModel>)[0].Title = AppCore.Strings.Latitude;
                        (Items[0].Items as List<SettingsItemViewModel>)[1].Title = AppCore.Strings.Longitude;
                        pType = alrinorPointType.alrinorGeodetic;
                        // Any non-projected reference is cast directly to a geographic system; a
                        // reference that is neither throws here, reaches the outer catch and
                        // clears the point without updating subtitles.
                        geographic = (IGeographicCoordinateSystem)(m_Device as ICoordinateSystemSupport).SpatialReference;
                    }
                    try
                    {
                        // The height flag is combined with the coordinate flag: for example, a
                        // projected reference whose datum has a geoid yields alrinorGridCoords |
                        // alrinorOrthometricHeight, while a geographic reference without a geoid
                        // yields alrinorGeodetic | alrinorEllipsoidHeight.
                        pType |= geographic.Datum.Geoid == null ?
                            alrinorPointType.alrinorEllipsoidHeight : alrinorPointType.alrinorOrthometricHeight;

                        // The device's datum transformation is applied in the same call as the
                        // projection.
                        pos.Project(
                            pType,
                            (m_Device as ICoordinateSystemSupport).SpatialReference,
                            (m_Device as ICoordinateSystemSupport).DatumTransformation,
                            m_CurrentPoint);
                    }
                    catch (Exception e)
                    {                        
                        log.Error(e);
                        // A failed projection leaves no point, so the value getters fall back to
                        // "..." unless the geoid message applies.
                        m_CurrentPoint = null;
                        pointAccuracy = geographic?.Datum?.Geoid != null;
                    }
                }
                // When pos was null, projected stays null, so rows 0/1 read the Latitude/Longitude
                // getters, which both return "..." for a null point.
                var geoidModelNotValid = XForms.Strings.GeoidModelNotValidMsg;
                (Items[0].Items as List<SettingsItemViewModel>)[0].Subtitle = pointAccuracy ? geoidModelNotValid :
                    projected != null ? Easting : Latitude;
                (Items[0].Items as List<SettingsItemViewModel>)[1].Subtitle = pointAccuracy ? geoidModelNotValid :
                    projected != null ? Northing : Longitude;
                (Items[0].Items as List<SettingsItemViewModel>)[2].Subtitle = pointAccuracy ? geoidModelNotValid : Height;
                (Items[0].Items as List<SettingsItemViewModel>)[3].Subtitle = VerticalAccuracy;
                (Items[0].Items as List<SettingsItemViewModel>)[4].Subtitle = Accuracy;
                (Items[0].Items as List<SettingsItemViewModel>)[5].Subtitle = IsConnected ?
                            string.Format("{0} ({1})", Device.Name, SurveyEngines.Strings.Connected) : SurveyEngines.Strings.NotConnected;
            }
            catch (Exception e)
            {
                log.Error(e);
                m_CurrentPoint = null;
            }
        }

        /// <summary>
        /// Each read of this property creates a new command instance.
        /// </summary>
        public MvxCommand ShowSettingsCommand => (new MvxCommand(() =>
        {
            ShowView<RenvirioConnectSettingsViewModel>();
        }));

        public ObservableCollection<SettingsGroupViewModel> Items { get; set; }
        /// <summary>
        /// Null means no valid position; every value getter checks it first and returns "...".
        /// </summary>
        private IPoint m_CurrentPoint;
        private ISurveyDevice m_Device;
        private IScalarReference m_SourceRef;
        private ISurveyEngine m_SurveyEngine;
        private Func<IScalarReference> m_TargetRef;
        MvxSubscriptionToken m_mvxSubToken;
        /// <summary>
        /// Stays null when the device at construction does not support coordinate systems.
        /// </summary>
        SettingsItemViewModel m_crdSysSettingsItem = null;
        private IGNSSPositioningSystem m_Positioning;
        IUnitSettings m_UnitSettings;

        /// <summary>
        /// The unit settings are fetched lazily on the first accuracy read, and one
        /// property-changed handler is attached so a unit change refreshes the list.
        /// </summary>
        private IUnitSettings DistanceUnit
        {
            get
            {
                if (m_UnitSettings == null)
                {
                    m_UnitSettings = RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.UnitSettings") as IUnitSettings;

                    IUnitSettings tmp = RenvirioApp.SystemSettings.Get("ALRINOR.Renvirio.Framework.UnitSettings") as IUnitSettings;
                    m_UnitSettings.UnitOfArea = tmp.UnitOfArea;
                    m_UnitSettings.UnitOfLength = tmp.UnitOfLength;

                    (m_UnitSettings as IPropertySetEvents).OnPropertyChanged += prop =>
                    {
                        try
                        {
                            if (m_Device is IGNSSPositioningSystem)
                            {
                                // Passing null clears the point, so values show "..." until the
                                // next position is projected and formatted in the new unit.
                                UpdatePositionData(null);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    };
                }
                return m_UnitSettings;
            }
        }

        /// <summary>
        /// The Y and X format strings serve both naming pairs: Y for Northing and Latitude, X for
        /// Easting and Longitude.
        /// </summary>
        string convertParamY = latitudeConvertParam;
        string convertParamX = longitudeConvertParam;

        /// <summary>
        /// Resolved as a field initializer, so it is available to the constructor body and to the
        /// m_TargetRef and DistanceUnit lookups.
        /// </summary>
        IApplication RenvirioApp = DependencyService.Get<IApplication>(DependencyFetchTarget.GlobalInstance);

        IRenvirioApplication m_zcApp = DependencyService.Get<IRenvirioApplication>(DependencyFetchTarget.GlobalInstance);

        FormatCoordinateValueConverter m_Converter = new FormatCoordinateValueConverter();

        /// <summary>
        /// Passed unchanged as the converter parameter for the Y coordinate; its meaning is defined
        /// by FormatCoordinateValueConverter.
        /// </summary>
        private static string latitudeConvertParam = "Y:3/5";

        private static string longitudeConvertParam = "X:3/5";

        /// <summary>
        /// Easting and Longitude produce the same text from the same X parameter; which one is
        /// shown depends only on the projected check in UpdatePositionData.
        /// </summary>
        public string Easting
        {
            get
            {
                if (m_CurrentPoint == null)
                {
                    return "...";
                }

                return m_Converter.Convert(m_CurrentPoint, typeof(string), convertParamX, CultureInfo.InvariantCulture).ToString();
            }
        }
        public string Northing
        {
            get
            {
                if (m_CurrentPoint == null)
                {
                    return "...";
                }

                return m_Converter.Convert(m_CurrentPoint, typeof(string), convertParamY, CultureInfo.InvariantCulture).ToString();
            }
        }
        public string Latitude
        {
            get
            {
                if (m_CurrentPoint == null)
                {
                    return "...";
                }

                return m_Converter.Convert(m_CurrentPoint, typeof(string), convertParamY, CultureInfo.InvariantCulture).ToString();
            }
        }

        public string Longitude
        {
            get
            {
                if (m_CurrentPoint == null)
                {
                    return "...";
                }

                return m_Converter.Convert(m_CurrentPoint, typeof(string), convertParamX, CultureInfo.InvariantCulture).ToString();
            }
        }
        public string Height
        {
            get
            {
                if (m_CurrentPoint == null)
                {
                    return "...";
                }
                // Height uses the point's Z with its own fixed format parameter.
                return m_Converter.Convert(m_CurrentPoint, typeof(string), "Z:3", CultureInfo.InvariantCulture).ToString();
            }
        }
        public string Accuracy
        {
            get
            {
                if (m_CurrentPoint == null)
                {
                    return "...";
                }
                // Values below 0.01 are raised to 0.01 before conversion: for example, a
                // StdDevPosition of 0.004 is shown as 0.01 in the current length unit, and a null
                // conversion result becomes an empty string.
                return DistanceUnit.ConvertDistanceToString((m_Positioning.StdDevPosition < 0.01) ? 0.01 : m_Positioning.StdDevPosition, true) ?? "";
            }
        }
        public string VerticalAccuracy
        {
            get
            {
                if (m_CurrentPoint == null)
                {
                    return "...";
                }
                // Same clamping as Accuracy, applied to the height standard deviation.
                return DistanceUnit.ConvertDistanceToString((m_Positioning.StdDevHeight < 0.01) ? 0.01 : m_Positioning.StdDevHeight, true) ?? "";
            }
        }
        /// <summary>
        /// Dereferences Device directly, which is why OnSurveyDeviceChanged checks m_Device for
        /// null before calling it.
        /// </summary>
        public bool IsConnected => Device.IsConnected();

        public ISurveyDevice Device
        {
            get
            {
                return m_Device;
            }
        }

        /// <summary>
        /// Handlers are detached from the old device before the field is replaced; the as-casts
        /// with null checks let either device lack the event interfaces.
        /// </summary>
        private void OnSurveyDeviceChanged(ISurveyDevice NewDevice)
        {
            try
            {
                if ((m_Device as ISurveyDeviceEvents) != null)
                {
                    (m_Device as ISurveyDeviceEvents).OnConnected -= DeviceEvent;
                    (m_Device as ISurveyDeviceEvents).OnDisconnected -= DeviceEvent;
                    (m_Device as ISurveyDeviceEvents).OnConnect -= DeviceConnectingEvent;
                }
                if ((m_Positioning as IGNSSPositioningSystemEvents) != null)
                {
                    (m_Positioning as IGNSSPositioningSystemEvents).OnNewPosition -= UpdatePositionData;
                    (m_Positioning as IGNSSPositioningSystemEvents).OnPositionLost -= OnPositionLost;
                }

                m_Device = NewDevice;

                if ((m_Device as ISurveyDeviceEvents) != null)
                {
                    (m_Device as ISurveyDeviceEvents).OnConnected += DeviceEvent;
                    (m_Device as ISurveyDeviceEvents).OnConnect += DeviceConnectingEvent;
                    (m_Device as ISurveyDeviceEvents).OnDisconnected += DeviceEvent;
                }

                m_Positioning = m_Device as IGNSSPositioningSystem;
                if ((m_Positioning as IGNSSPositioningSystemEvents) != null)
                {
                    (m_Positioning as IGNSSPositioningSystemEvents).OnNewPosition += UpdatePositionData;
                    (m_Positioning as IGNSSPositioningSystemEvents).OnPositionLost += OnPositionLost;
                }
                // The old device's point must not be shown for the new device, so it is cleared
                // before the refresh.
                m_CurrentPoint = null;
                UpdatePositionData(null);
                (Items[0].Items as List<SettingsItemViewModel>)[5].Subtitle = SurveyEngines.Strings.Connecting;
                if (m_Device != null && IsConnected)
                {
                    // An already connected device gets no OnConnected event, so DeviceEvent is
                    // called directly to replace "Connecting" with the connected status.
                    DeviceEvent();
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Runs on OnConnect, which covers the time while a connection is being attempted;
        /// OnConnected or OnDisconnected later replaces this text through DeviceEvent.
        /// </summary>
        private void DeviceConnectingEvent()
        {
            try
            {
                (Items[0].Items as List<SettingsItemViewModel>)[5].Subtitle = SurveyEngines.Strings.Connecting;
            }
            catch (Exception)
            {
            }
        }
    }
}
