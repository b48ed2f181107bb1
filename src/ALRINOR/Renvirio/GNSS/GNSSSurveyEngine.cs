/*
 * Acts as the single shared front for satellite positioning, passing almost every call straight to
 * a static GNSSMeasurementEngine and keeping no survey state of its own beyond one instance and a
 * few events. Callers get the object from GetInstance, call Startup before using the receiver,
 * antenna, settings or logging members, and call Shutdown at the end. Startup ties the engine's
 * RTK connect and disconnect events to private relays. The relays then raise this class's
 * correction provider events. Raw-data logging events are not held here: add and remove attach
 * handlers directly to the engine's data logger. Point occupations are sent either to the device
 * or to the data logger, depending on the product type and the raw-data logging setting.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.GNSS.Devices;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.SpatialReferences;
using log4net;

namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// The GNSSSurveyEngine represents a managed implementation of a GNSS DotNet-SurveyEngine.
    /// </summary>
    [ComVisible(true)]
    [ProgId("ALRINOR.Renvirio.GNSS.GNSSSurveyEngine")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("4D68FC19-D5E2-45BF-A18C-3AEDD3057CF4")]
    public sealed class GNSSSurveyEngine : ISurveyEngine3, ISurveyEngine2, ISurveyEngine, ISurveyEngineUI, ISurveyEngineSettings,
        IGNSSSurveyEngine2, IGNSSSurveyEngine, IGNSSRealtimeEngine, IGNSSRawDataLogging2, IGNSSRawDataLogging,
        IGNSSRawDataLoggingEvents, IGNSSRealtimeCorrections, IInspectQualityGates, ISurveyEngineEvents,
        IGNSSCorrectionDataProviderEvents
    {
        /// <summary>
        /// Logger keyed to this class. In a static field initializer, GetCurrentMethod returns the
        /// type initializer, so its DeclaringType is GNSSSurveyEngine itself.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The one shared instance. It stays null until the first GetInstance call and is never
        /// cleared afterwards, so the same object remains across Shutdown and a later Startup.
        /// </summary>
        private static GNSSSurveyEngine m_SurveyEngine;

        /// <summary>
        /// Private so that, outside this class, instances can only be obtained through GetInstance.
        /// </summary>
        private GNSSSurveyEngine()
        {
        }

        /// <summary>
        /// Returns an instance of the GNSSSurveyEngine.
        /// </summary>
        /// <returns>Instance of GNSSSurveyEngine</returns>
        public static GNSSSurveyEngine GetInstance()
        {
            // Lazy creation on first request. Every later call skips this branch and returns the
            // object built the first time.
            if (m_SurveyEngine == null)
                m_SurveyEngine = new GNSSSurveyEngine();

            return m_SurveyEngine;
        }

        /// <summary>
        /// Relay registered on the engine's OnRTKConnected by Startup. It re-raises the event as
        /// OnConnectedToCorrectionProvider, so subscribers of this class never attach to the engine
        /// directly.
        /// </summary>
        private void OnRTKConnected()
        {
            // Any exception thrown by a subscriber is caught and discarded, so it never travels
            // back into the engine code that raised the RTK event.
            try
            {
                OnConnectedToCorrectionProvider?.Invoke();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Counterpart of OnRTKConnected for the engine's disconnect event. It re-raises the event
        /// as OnDisconnectedFromCorrectionProvider with the same exception handling.
        /// </summary>
        private void OnRTKDisconnected()
        {
            try
            {
                OnDisconnectedFromCorrectionProvider?.Invoke();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Public trigger for OnSurveyDeviceChanged. This class never calls it itself, so the
        /// device-changed event is raised only when other code calls this method and passes the new
        /// device.
        /// </summary>
        public void FireOnSurveyDeviceChanged(ISurveyDevice dev)
        {
            // The null-conditional invoke makes a call with no subscribers a no-op. Subscriber
            // exceptions are swallowed, so the caller always returns normally.
            try
            {
                OnSurveyDeviceChanged?.Invoke(dev);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Public trigger for OnSurveyDeviceConnected, raised only when another component calls it.
        /// Subscriber exceptions are caught and dropped in the same way as the other Fire methods.
        /// </summary>
        public void FireOnSurveyDeviceConnected()
        {
            try
            {
                OnSurveyDeviceConnected?.Invoke();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Public trigger for OnSurveyDeviceDisconnected. With no subscribers the call does
        /// nothing, and a throwing subscriber does not affect the caller.
        /// </summary>
        public void FireOnSurveyDeviceDisconnected()
        {
            try
            {
                OnSurveyDeviceDisconnected?.Invoke();
            }
            catch
            {
            }
        }

        #region ISurveyEngine Members

        /// <summary>
        /// Gets or sets the currently connected GNSS device.
        /// </summary>
        public ISurveyDevice Device
        {
            // Reads the engine's device as it is, so the result is null when the engine holds no
            // device.
            get { return GNSSMeasurementEngine.Device; }
            // The 'as' conversion turns any device that does not implement IGNSSDevice into null.
            // Such a value clears the engine's device instead of throwing an exception.
            set { GNSSMeasurementEngine.Device = value as IGNSSDevice; }
        }

        /// <summary>
        /// Starts up the GNSS application.
        /// </summary>
        public void Startup()
        {
            // The engine is started before the RTK relays are attached. Any RTK event the engine
            // raises synchronously during its own startup therefore does not reach this class's
            // subscribers.
            GNSSMeasurementEngine.Startup(IntPtr.Zero, 0);
            // Each Startup call adds one subscription per event, and Shutdown removes one of each.
            GNSSMeasurementEngine.OnRTKConnected += this.OnRTKConnected;
            GNSSMeasurementEngine.OnRTKDisconnected += this.OnRTKDisconnected;
        }

        /// <summary>
        /// Shuts down the GNSS application.
        /// </summary>
        public void Shutdown()
        {
            // The engine is stopped while the relays are still attached, so RTK disconnect events
            // raised during shutdown are still forwarded. Only after that are the handlers
            // removed.
            GNSSMeasurementEngine.Shutdown();
            GNSSMeasurementEngine.OnRTKConnected -= this.OnRTKConnected;
            GNSSMeasurementEngine.OnRTKDisconnected -= this.OnRTKDisconnected;
            // Runs last, after the RTK events are detached, so the profile manager is reset on an
            // engine that is already shut down.
            GNSSMeasurementEngine.ResetProfileManager();
        }

        /// <summary>
        /// Gets the current spatial reference. Use ChangeSpatialReference(...) in order to change
        /// this property.
        /// </summary>
        public ISpatialReference SpatialReference
        {
            get { return GNSSMeasurementEngine.SpatialReference; }
            // The setter is internal, so code outside this assembly can change the spatial
            // reference only through ChangeSpatialReference.
            internal set { GNSSMeasurementEngine.SpatialReference = value; }
        }

        /// <summary>
        /// Gets the current datum transformation.
        /// </summary>
        public IDatumTransformation DatumTransformation
        {
            get { return GNSSMeasurementEngine.DatumTransformation; }
            // Internal for the same reason as SpatialReference. External callers set the datum
            // transformation together with the spatial reference through ChangeSpatialReference.
            internal set { GNSSMeasurementEngine.DatumTransformation = value; }
        }

        /// <summary>
        /// Changes the current spatial reference and datum transformation. Based on
        /// these two datasets, the app will compute the Grid/GCS positions on-the-fly
        /// whenever requested.
        /// 
        /// Note: For internal survey engines, all productive setting changes, that affect
        ///       the Reference/Grid site positioning stuff, MUST occur via this method!
        /// </summary>
        /// <param name="spatialRef">The spatial reference</param>
        /// <param name="datumTrf">The datum transformation to be applied/choosen</param>
        public void ChangeSpatialReference(ISpatialReference spatialRef, IDatumTransformation datumTrf)
        {
            // The spatial reference is stored first and the datum transformation second, as two
            // separate writes to the engine. Anything reading between the two writes sees the new
            // spatial reference with the old transformation.
            this.SpatialReference = spatialRef;
            this.DatumTransformation = datumTrf;
        }

        /// <summary>
        /// Returns an instance of the settings interface in order to manage the setups
        /// of the GNSS app.
        /// </summary>
        public IGNSSSettings Settings
        {
            // No setter. Callers change setup values through the returned object or through Set
            // and Get, which write to the same Settings instance.
            get { return GNSSMeasurementEngine.Settings; }
        }

        /// <summary>
        /// Returns the current Device driver factory.
        /// </summary>
        public ISurveyDeviceDriverFactory DeviceDriverFactory
        {
            get { return GNSSMeasurementEngine.SurveyDeviceDriverFactory; }
        }

        /// <summary>
        /// Manages the current LCID the application is running with.
        /// </summary>
        public int LCID
        {
            get { return GNSSMeasurementEngine.CurrentUICulture.LCID; }
            // The LCID is turned into a CultureInfo before storing. For example, 1033 gives en-US.
            // An LCID the platform does not know makes the CultureInfo constructor throw, and the
            // current culture then stays unchanged.
            set { GNSSMeasurementEngine.CurrentUICulture = new System.Globalization.CultureInfo(value); }
        }

        /// <summary>
        /// Returns an instance of the statusbar interface in order to change the overall status
        /// of the survey engine.
        /// </summary>
        public ISurveyStatusbar Statusbar
        {
            // Casting through object lets the code compile whatever the static type of StatusBar
            // is. If the engine's status bar object does not implement ISurveyStatusbar, the
            // getter throws InvalidCastException at runtime.
            get { return (ISurveyStatusbar)(object)GNSSMeasurementEngine.StatusBar; }
        }

        /// <summary>
        /// Shows the about dialog of the survey engine.
        /// </summary>
        /// <param name="hwnd">The parent window</param>
        public void ShowAboutDialog(IntPtr hwnd)
        {
            // Forwards to the engine's own about dialog without passing the window handle on.
            GNSSMeasurementEngine.ShowAboutDialog();
        }

        /// <summary>
        /// Shows the settings dialog of the survey engine.
        /// </summary>
        /// <param name="hwnd">The parent window</param>
        public void ShowSettingsDialog(IntPtr hwnd)
        {
            // The engine's settings dialog receives null rather than the given handle.
            GNSSMeasurementEngine.ShowSettingsDialog(null);
        }

        #endregion

        #region ISurveyEngine2 Members

        /// <summary>
        /// Manages the current path where the assemblies of the survey engine reside.
        /// </summary>
        public string Path
        {
            // Stored in the engine settings, so Path and Settings.Path always show the same value.
            get { return GNSSMeasurementEngine.Settings.Path; }
            set { GNSSMeasurementEngine.Settings.Path = value; }
        }

        /// <summary>
        /// Sets the data for a given ID.
        /// </summary>
        /// <param name="nID">Predefined constant value</param>
        /// <param name="objData">The appropriate data dependend on the nID parameter</param>
        public void Set(int nID, object objData)
        {
            // Forwards the ID and data unchanged to the engine settings. How each nID is
            // understood is decided by the settings object, not here.
            GNSSMeasurementEngine.Settings.Set(nID, objData);
        }

        /// <summary>
        /// Gets the data for a given ID.
        /// </summary>
        /// <param name="nID">Predefined constant value</param>
        /// <param name="objData">The appropriate data dependend on the nID parameter</param>
        public void Get(int nID, out object objData)
        {
            // objData is assigned only by the settings object, so whatever it returns for an
            // unknown nID is passed straight back to the caller.
            GNSSMeasurementEngine.Settings.Get(nID, out objData);
        }

        #endregion

        #region IGNSSSurveyEngine Members

        /// <summary>
        /// General setting of the antenna height in meter.
        /// </summary>
        public double AntennaHeight
        {
            // Both accessors cast the engine device to IGNSSPositioningSystem. A device without
            // that interface causes InvalidCastException, and a missing device causes
            // NullReferenceException when the member is used.
            get { return ((IGNSSPositioningSystem)GNSSMeasurementEngine.Device).AntennaHeight; }
            set { ((IGNSSPositioningSystem)GNSSMeasurementEngine.Device).AntennaHeight = value; }
        }

        /// <summary>
        /// Gets or sets the GNSSAntenna instance that is used for the next measurement. This
        /// property is effective for both roving and static measurements.
        /// </summary>
        public IGNSSAntenna RoverAntenna
        {
            // Reads and writes go straight to the current engine device. Changing the device
            // therefore also changes which rover antenna this property refers to.
            get { return GNSSMeasurementEngine.Device.RoverAntenna; }
            set { GNSSMeasurementEngine.Device.RoverAntenna = value; }
        }

        /// <summary>
        /// Gets or sets the reference GNSSAntenna instance. Depending on the GNSS app type the
        /// reference antenna is used during static measurements when the local device does not
        /// do the final computation by himself.
        /// </summary>
        public IGNSSAntenna ReferenceAntenna
        {
            // Like RoverAntenna, this has no copy of its own here. It reads from and writes to the
            // reference antenna of the current engine device, and fails with
            // NullReferenceException when there is no device.
            get { return GNSSMeasurementEngine.Device.ReferenceAntenna; }
            set { GNSSMeasurementEngine.Device.ReferenceAntenna = value; }
        }

        /// <summary>
        /// Seeks the antenna currently connected and tries to identify it.
        /// </summary>
        /// <returns>True in case the antenna could be identified, false otherwise.</returns>
        public bool SearchAntenna()
        {
            // Returns the engine's result directly, with no retry or fallback in this class.
            return GNSSMeasurementEngine.SearchAntenna();
        }

        /// <summary>
        /// Returns the profile manager of the current RTK-source. In case none of the installed
        /// RTK-sources is active, this method returns null.
        /// </summary>
        public IRealtimeProfileManager ProfileManager 
        {
            // The value comes from the engine on every read. Shutdown resets the engine's profile
            // manager, so references obtained before Shutdown may no longer match what this getter
            // returns afterwards.
            get { return GNSSMeasurementEngine.ProfileManager; }
        }

        /// <summary>
        /// Exposes the engine's realtime data server manager as it is.
        /// </summary>
        public IRealtimeDataServerManager DataServerManager
        {
            get { return GNSSMeasurementEngine.RealtimeDataServerManager; }
        }

        /// <summary>
        /// Resets the overall GNSS device. All settings are lost and new data needs to be
        /// initialized with the device. Thus, this might take some time.
        /// </summary>
        public void Reset()
        {
            // Reset is carried out by the engine's RestartAntenna. Nothing is cleared in this
            // class.
            GNSSMeasurementEngine.RestartAntenna();
        }

        #endregion

        #region IGNSSRawDataLogging Members
        /// <summary>
        /// Is invoked when the logging has been started.
        /// </summary>
        public event GNSSRawDataLoggingEvents.OnLoggingStartedEventHandler OnLoggingStarted
        {
            // A handler added here is stored on the data logger object that exists at that moment,
            // not on this instance. Removing it works only while DataLogger still returns that
            // same object.
            add { GNSSMeasurementEngine.DataLogger.OnLoggingStarted += value; }
            remove { GNSSMeasurementEngine.DataLogger.OnLoggingStarted -= value; }
        }

        /// <summary>
        /// Is invoked when the logging has been stopped.
        /// </summary>
        public event GNSSRawDataLoggingEvents.OnLoggingStoppedEventHandler OnLoggingStopped
        {
            // Forwards subscriptions to the data logger, so the logger raises the stop
            // notification directly, with no relay or exception handling in this class.
            add { GNSSMeasurementEngine.DataLogger.OnLoggingStopped += value; }
            remove { GNSSMeasurementEngine.DataLogger.OnLoggingStopped -= value; }
        }

        /// <summary>
        /// Is invoked when a point occupation has been started.
        /// </summary>
        public event GNSSRawDataLoggingEvents.OnPointOccupationStartedEventHandler OnPointOccupationStarted
        {
            // Forwarded to the data logger. It fires only for occupations the logger runs, not for
            // occupations that StartPointOccupation hands to the device.
            add { GNSSMeasurementEngine.DataLogger.OnPointOccupationStarted += value; }
            remove { GNSSMeasurementEngine.DataLogger.OnPointOccupationStarted -= value; }
        }

        /// <summary>
        /// Is invoked when a point occupation has been stopped.
        /// </summary>
        public event GNSSRawDataLoggingEvents.OnPointOccupationStartedEventHandler OnPointOccupationStopped
        {
            // Uses the same delegate type as OnPointOccupationStarted, so handlers for start, stop
            // and abort all share one signature.
            add { GNSSMeasurementEngine.DataLogger.OnPointOccupationStopped += value; }
            remove { GNSSMeasurementEngine.DataLogger.OnPointOccupationStopped -= value; }
        }

        /// <summary>
        /// Is invoked when a point occupation has been aborted.
        /// </summary>
        public event GNSSRawDataLoggingEvents.OnPointOccupationStartedEventHandler OnPointOccupationAborted
        {
            // Raised by the data logger. Attaching a handler here is the same as attaching it to
            // the logger itself.
            add { GNSSMeasurementEngine.DataLogger.OnPointOccupationAborted += value; }
            remove { GNSSMeasurementEngine.DataLogger.OnPointOccupationAborted -= value; }
        }

        /// <summary>
        /// Is invoked when new observations have been stored.
        /// </summary>
        public event GNSSRawDataLoggingEvents.OnNewObservationsEventHandler OnNewObservations
        {
            // Subscriptions are kept by the data logger, so this class adds no buffering or
            // ordering to the stored-observation notifications.
            add { GNSSMeasurementEngine.DataLogger.OnNewObservations += value; }
            remove { GNSSMeasurementEngine.DataLogger.OnNewObservations -= value; }
        }

        /// <summary>
        /// Is invoked when the estimated position accuracy has been changed.
        /// </summary>
        public event GNSSRawDataLoggingEvents.OnEstimatedPositionAccuracyChangedEventHandler OnEstimatedPositionAccuracyChanged
        {
            // Forwarded to the data logger, which owns both this event and the
            // EstimatedPositionAccuracy value it reports on.
            add { GNSSMeasurementEngine.DataLogger.OnEstimatedPositionAccuracyChanged += value; }
            remove { GNSSMeasurementEngine.DataLogger.OnEstimatedPositionAccuracyChanged -= value; }
        }

        /// <summary>
        /// Aborts the current point occupation without any further storage of data.
        /// </summary>
        void IGNSSRawDataLogging.AbortPointOccupation()
        {
            // This and the other members declared with the IGNSSRawDataLogging prefix are explicit
            // implementations. They can only be called through an IGNSSRawDataLogging reference,
            // not on a GNSSSurveyEngine variable.
            GNSSMeasurementEngine.DataLogger.AbortPointOccupation();
        }

        /// <summary>
        /// Gets or sets the current logging format.
        /// </summary>
        GNSSLoggingFormat IGNSSRawDataLogging.CurrentLoggingFormat
        {
            // Read and written directly on the data logger. This class does not check the value
            // against SupportedLoggingFormats.
            get { return GNSSMeasurementEngine.DataLogger.CurrentLoggingFormat; }
            set { GNSSMeasurementEngine.DataLogger.CurrentLoggingFormat = value; }
        }

        /// <summary>
        /// Returns the estimated position accuracy based on the current logging parameterizations and the GNSS configuration.
        /// </summary>
        double IGNSSRawDataLogging.EstimatedPositionAccuracy
        {
            // Read-only here. The value is computed by the data logger each time it is read.
            get { return GNSSMeasurementEngine.DataLogger.EstimatedPositionAccuracy; }
        }

        /// <summary>
        /// Returns true in case this instance is logging. Otherwise, false is returned.
        /// </summary>
        bool IGNSSRawDataLogging.IsLogging()
        {
            // Asks the data logger on every call instead of keeping a flag, so the answer always
            // follows the logger's own state.
            return GNSSMeasurementEngine.DataLogger.IsLogging();
        }

        /// <summary>
        /// Gets or sets the logging rate in seconds for kinematic point occupations.
        /// </summary>
        double IGNSSRawDataLogging.LoggingRateKinematic
        {
            // The value is in seconds and is stored unchanged on the data logger. No range check
            // happens here, so zero or negative values reach the logger as they are.
            get { return GNSSMeasurementEngine.DataLogger.LoggingRateKinematic; }
            set { GNSSMeasurementEngine.DataLogger.LoggingRateKinematic = value; }
        }

        /// <summary>
        /// Gets or sets the logging rate in seconds for static point occupations.
        /// </summary>
        double IGNSSRawDataLogging.LoggingRateStatic
        {
            // The value is in seconds for static occupations and goes straight to the data logger
            // without validation, like the kinematic rate.
            get { return GNSSMeasurementEngine.DataLogger.LoggingRateStatic; }
            set { GNSSMeasurementEngine.DataLogger.LoggingRateStatic = value; }
        }

        /// <summary>
        /// Returns the current logging state.
        /// </summary>
        GNSSObservationLoggingState IGNSSRawDataLogging.LoggingState
        {
            // The data logger's current state is returned as it is.
            get { return GNSSMeasurementEngine.DataLogger.LoggingState; }
        }

        /// <summary>
        /// Start the data logging.
        /// </summary>
        void IGNSSRawDataLogging.StartLogging()
        {
            // Starts logging on the data logger only. No device or settings check happens here,
            // unlike StartPointOccupation.
            GNSSMeasurementEngine.DataLogger.StartLogging();
        }

        /// <summary>
        /// Starts a new point occupation.
        /// </summary>
        void IGNSSRawDataLogging.StartPointOccupation()
        {
            // The device runs the occupation itself only when the product type matches and
            // raw-data logging is switched off. In every other case the data logger runs it. The
            // cast to IGNSSPositioningSystem throws if the device lacks that interface.
            if (GNSSMeasurementEngine.ApplicationType == ProductType.GeoMax &&
                !GNSSMeasurementEngine.Settings.General.LogRawData)
            {
                ((IGNSSPositioningSystem)this.Device).StartPointOccupation();
            }
            else
            {
                // Occupations started here are the only ones the data logger's occupation events
                // report.
                GNSSMeasurementEngine.DataLogger.StartPointOccupation();
            }
        }

        /// <summary>
        /// Stops the data logging.
        /// </summary>
        void IGNSSRawDataLogging.StopLogging()
        {
            // Stops logging on the data logger only, without checking the current logging state
            // here.
            GNSSMeasurementEngine.DataLogger.StopLogging();
        }

        /// <summary>
        /// Stops the current point occupation.
        /// </summary>
        /// <param name="ulPointNum">Point number associating the point occupation</param>
        /// <param name="strPointID">Point ID associating the point occupation</param>
        /// <param name="Pos">The resulting position</param>
        /// <param name="Obs">The resulting observations</param>
        void IGNSSRawDataLogging.StopPointOccupation(uint ulPointNum, string strPointID, out IGNSSPosition Pos, out IGNSSObservation Obs)
        {
            // Uses the same test as StartPointOccupation, so the stop goes to the same place as
            // the start as long as the product type and LogRawData do not change between the two
            // calls. The point number and ID are passed only on the data logger path.
            if (GNSSMeasurementEngine.ApplicationType == ProductType.GeoMax &&
                !GNSSMeasurementEngine.Settings.General.LogRawData)
            {
                ((IGNSSPositioningSystem)this.Device).StopPointOccupation(out Pos, out Obs);
            }
            else
            {
                // Pos and Obs are filled in by the data logger. On both paths the out values come
                // entirely from the object that was called.
                GNSSMeasurementEngine.DataLogger.StopPointOccupation(ulPointNum, strPointID, out Pos, out Obs);
            }
        }

        /// <summary>
        /// Gets or sets the target storage name for logging.
        /// </summary>
        string IGNSSRawDataLogging.StorageName 
        {
            // The name is stored on the data logger, which decides where logged data goes.
            get { return GNSSMeasurementEngine.DataLogger.StorageName; }
            set { GNSSMeasurementEngine.DataLogger.StorageName = value; }
        }

        /// <summary>
        /// Returns an array of supported logging formats the device supports.
        /// </summary>
        GNSSLoggingFormat[] IGNSSRawDataLogging.SupportedLoggingFormats
        {
            // Returned directly from the data logger, so the caller gets whatever array the logger
            // provides.
            get { return GNSSMeasurementEngine.DataLogger.SupportedLoggingFormats; }
        }

        /// <summary>
        /// Returns an array of supported message formats the device supports.
        /// </summary>
        GNSSMessageFormat[] IGNSSRawDataLogging.SupportedMessageFormats
        {
            // Like SupportedLoggingFormats, this comes straight from the data logger.
            get { return GNSSMeasurementEngine.DataLogger.SupportedMessageFormats; }
        }

        /// <summary>
        /// Returns true is track has been started, false otherwise
        /// </summary>
        bool IGNSSRawDataLogging2.IsTrackStarted()
        {
            // This and the other IGNSSRawDataLogging2 members are explicit interface
            // implementations that go straight to the data logger's track functions.
            return GNSSMeasurementEngine.DataLogger.IsTrackStarted();
        }

        /// <summary>
        /// Start the track.
        /// </summary>
        void IGNSSRawDataLogging2.StartTrack()
        {
            // Starts the track on the data logger. IsTrackStarted reports the logger's state
            // afterwards.
            GNSSMeasurementEngine.DataLogger.StartTrack();
        }

        /// <summary>
        /// Stop the track.
        /// </summary>
        void IGNSSRawDataLogging2.StopTrack()
        {
            // Ends the track on the data logger. No check that a track is running happens in this
            // class.
            GNSSMeasurementEngine.DataLogger.StopTrack();
        }

        /// <summary>
        /// Stores an intermediate point in the current track.
        /// </summary>
        void IGNSSRawDataLogging2.StoreIntermediatePoint(uint ulPointNum, string strPointID, IGNSSPosition Pos)
        {
            // Point number, ID and position are passed unchanged to the data logger, which adds
            // them to the current track.
            GNSSMeasurementEngine.DataLogger.StoreIntermediatePoint(ulPointNum, strPointID, Pos);
        }
        #endregion

        #region IGNSSRealtimeEngine members
        /// <summary>
        /// Connects to the current RTK-Source.
        /// </summary>
        public void Connect()
        {
            // Opens the RTK source through the engine. When the engine raises OnRTKConnected, the
            // relay set up in Startup turns it into OnConnectedToCorrectionProvider.
            GNSSMeasurementEngine.ConnectRTKSource();
        }

        /// <summary>
        /// Disconnects from the current RTK-Source.
        /// </summary>
        public void Disconnect()
        {
            // Closes the RTK source through the engine. The disconnect reaches
            // OnDisconnectedFromCorrectionProvider only while the Startup relays are attached.
            GNSSMeasurementEngine.DisconnectRTKSource();
        }

        /// <summary>
        /// Returns true in case the engine is connected to a RTK-Source.
        /// </summary>
        public bool IsConnected()
        {
            // Asks the engine directly on every call instead of tracking the connect and
            // disconnect events.
            return GNSSMeasurementEngine.IsRTKSourceConnected();
        }

        #endregion

        /// <summary>
        /// Manages the current quality gate inspector instance.
        /// </summary>
        public IQualityGatesInspector QualityGatesInspector
        {
            // The inspector is held by the engine. Setting it here replaces the engine-wide
            // instance for every user of the engine.
            get { return GNSSMeasurementEngine.QualityGatesInspector; }
            set { GNSSMeasurementEngine.QualityGatesInspector = value; }
        }

        /// <summary>
        /// Raised only from FireOnSurveyDeviceConnected. Like the other Fire methods, that call
        /// swallows subscriber exceptions.
        /// </summary>
        public event SurveyEngineEvents.OnSurveyDeviceConnectedEventHandler OnSurveyDeviceConnected;
        public event SurveyEngineEvents.OnSurveyDeviceDisconnectedEventHandler OnSurveyDeviceDisconnected;
        public event SurveyEngineEvents.OnSurveyDeviceChangedEventHandler OnSurveyDeviceChanged;
        /// <summary>
        /// Raised only from the OnRTKConnected relay, so it fires only between Startup and
        /// Shutdown.
        /// </summary>
        public event GNSSCorrectionDataProviderEvents.OnConnectedEventHandler OnConnectedToCorrectionProvider;
        /// <summary>
        /// Raised only from the OnRTKDisconnected relay. Handlers added before Startup start
        /// receiving calls once Startup has attached the relays.
        /// </summary>
        public event GNSSCorrectionDataProviderEvents.OnDisconnectedEventHandler OnDisconnectedFromCorrectionProvider;
    }
}
