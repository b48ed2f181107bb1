/*
 * Produces a smoothed compass heading from the accelerometer and the magnetometer, as a bound
 * Android service. OnBind looks up the sensors and the display, then registers this listener on a
 * dedicated looper thread. Once both sensors have reported, each magnetometer reading becomes an
 * azimuth, shifted by the screen rotation and added to a ten-sample circular moving average. The
 * result is raised through OnCompassValueChanged together with the worse of the two sensors'
 * accuracies, and magnetometer accuracy changes are raised separately through
 * OnCompassAccuracyChanged. The nested Compass class is the client-side proxy: it binds to the
 * service from a background thread, subscribes to both events once connected and forwards them to
 * its own subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Hardware;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Java.Interop;

//http://android-developers.blogspot.ch/2010/09/one-screen-turn-deserves-another.html

namespace ALRINOR.Renvirio.SurveyEngines
{
    using OnCompassValueChangedEventHandler = CompassService.CompassValueChangedEventHandler;
    using OnCompassAccuracyChangedEventHandler = CompassService.CompassAccuracyChangedEventHandler;

    [Service]
    public class CompassService : Service, ISensorEventListener
    {
        #region Members

        /// <summary>
        /// Last smoothed heading in radians, within (-π, π]; NaN until the first heading is
        /// computed.
        /// </summary>
        private double m_dValue = double.NaN;
        /// <summary>
        /// Last magnetometer accuracy seen by OnAccuracyChanged; because it starts at Unreliable,
        /// the first reported change restarts the sensors.
        /// </summary>
        private SensorAccuracy m_eAccuracy = SensorAccuracy.Unreliable;

        /// <summary>
        /// Azimuth, pitch and roll in radians, filled by SensorManager.GetOrientation; only the
        /// azimuth at index 0 is used.
        /// </summary>
        private readonly float[] m_orientation = new float[3];
        private readonly float[] m_rotationMatrixR = new float[9];
        private readonly float[] m_rotationMatrixI = new float[9];

        /// <summary>
        /// Sliding window of the latest headings in radians; m_dSumSin and m_dSumCos must always
        /// hold the sums of the sines and cosines of exactly these values, so any change to the
        /// queue has to update them as well.
        /// </summary>
        private Queue<float> m_filteredValues = new Queue<float>(m_filterValuesLength);

        private Display m_dsp;

        private SensorManager m_sensorManager;
        private Looper m_sensorLooper;
        private Sensor m_sensorAccelerometer;
        /// <summary>
        /// Despite its name, this holds the magnetic field sensor.
        /// </summary>
        private Sensor m_sensorOrientation;

        /// <summary>
        /// Rotation under which the filter window was filled; when the display rotation differs,
        /// the window is cleared.
        /// </summary>
        private SurfaceOrientation m_LastSurfaceOrientation;

        /// <summary>
        /// The latest raw readings are kept so that each heading pairs the newest magnetometer
        /// sample with the newest accelerometer sample; each Set flag stays false until its sensor
        /// has reported once.
        /// </summary>
        private float[] m_lastMagnetometerMeasurment = new float[3];
        private float[] m_lastAccelerometerMeasurment = new float[3];
        private bool m_lastMagnetometerSet = false;
        private bool m_lastAccelerometerSet = false;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private double m_dSumSin;
        private double m_dSumCos;

        /// <summary>
        /// Whole events are kept for their Accuracy, which decides the accuracy raised with each
        /// heading.
        /// </summary>
        private SensorEvent m_lastAccelerometerEvent;
        private SensorEvent m_lastMagnetometerEvent;

        /// <summary>
        /// Window size of the moving average; after Add returns, the queue never holds more values
        /// than this.
        /// </summary>
        private const int m_filterValuesLength = 10;

        #endregion

        #region Events

        public delegate void CompassValueChangedEventHandler(SensorAccuracy Accuracy, double Value);

        public event CompassValueChangedEventHandler OnCompassValueChanged;

        public delegate void CompassAccuracyChangedEventHandler(SensorAccuracy Accuracy);

        public event CompassAccuracyChangedEventHandler OnCompassAccuracyChanged;

        #endregion

        #region Public Properties

        public double Value
        {
            get
            {
                return m_dValue;
            }
        }

        public SensorAccuracy Accuracy
        {
            get
            {
                return m_eAccuracy;
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Binding is what starts the sensors; the returned binder carries this instance, which the
        /// Compass proxy casts back to reach the events.
        /// </summary>
        public override Android.OS.IBinder OnBind(Android.Content.Intent intent)
        {
            // Register for sensor;
            Start();
            return new SensorListenerServiceBinder(this);
        }

        public override bool OnUnbind(Android.Content.Intent intent)
        {
            // Unregister for sensor update
            Stop();
            return base.OnUnbind(intent);
        }

        /// <summary>
        /// Sticky asks Android to recreate the service after it is killed, if it was started with
        /// StartService; binding alone does not pass through here.
        /// </summary>
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            return StartCommandResult.Sticky;
        }

        #endregion

        #region Compass Handling

        /// <summary>
        /// Registers both sensors on a new thread that prepares its own Looper, so sensor callbacks
        /// and OnSensorChanged run on that thread rather than the caller's. Looper.Loop blocks
        /// while the looper runs, which keeps the thread alive after registration; an exception
        /// during setup is logged and the sensors stay unregistered.
        /// </summary>
        protected void Register()
        {
            log.Debug(System.Threading.Thread.CurrentThread.Name);
            new System.Threading.Thread(() =>
                {
                    try
                    {
                        Looper.Prepare();
                        m_sensorLooper = Looper.MyLooper();
                        var handler = new Handler();
                        m_sensorManager.RegisterListener(this, m_sensorAccelerometer, SensorDelay.Ui, handler);
                        m_sensorManager.RegisterListener(this, m_sensorOrientation, SensorDelay.Ui, handler);
                        Looper.Loop();
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }) {Name = "sensor reader"}.Start();
        }

        protected void Unregister()
        {
            // A null manager means Stop already ran or Start never did, so a repeated call does
            // nothing.
            if (m_sensorManager != null)
            {
                m_sensorManager.UnregisterListener(this, m_sensorOrientation);
                m_sensorManager.UnregisterListener(this, m_sensorAccelerometer);
                m_sensorManager.UnregisterListener(this);
            }
            if (m_sensorLooper != null)
            {
                m_sensorLooper.Quit();
                m_sensorLooper = null;
            }
        }

        /// <summary>
        /// Must run before Register, which uses the manager and both sensors looked up here; m_dsp
        /// is read on every heading to apply the screen rotation.
        /// </summary>
        private void Start()
        {
            m_sensorManager = Application.Context.GetSystemService(Context.SensorService) as SensorManager;
            m_sensorAccelerometer = m_sensorManager.GetDefaultSensor(SensorType.Accelerometer);
            m_sensorOrientation = m_sensorManager.GetDefaultSensor(SensorType.MagneticField);
            var windowManager = Application.Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            m_dsp = windowManager.DefaultDisplay;
            Register();
        }

        /// <summary>
        /// Clearing the manager after unregistering lets a later Unregister see that there is
        /// nothing to remove.
        /// </summary>
        private void Stop()
        {
            Unregister();
            m_sensorManager = null;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Circular mean of the window, taken as the angle of the summed unit vectors. For 3.1 and
        /// -3.1 rad a plain mean gives 0, but sin sums to about 0 and cos to about -2, so Atan2
        /// returns about π. Dividing both sums by the count does not change the angle, and the
        /// count is at least one because Add always runs first.
        /// </summary>
        private double Average()
        {
            return Math.Atan2(m_dSumSin / m_filteredValues.Count, m_dSumCos / m_filteredValues.Count);
        }

        /// <summary>
        /// Updates the queue and the running sums together; when an eleventh value arrives, the
        /// oldest is dequeued and its sine and cosine are subtracted, so the window stays at ten.
        /// </summary>
        private void Add(float fValue)
        {
            m_filteredValues.Enqueue(fValue);
            m_dSumSin += Math.Sin(fValue);
            m_dSumCos += Math.Cos(fValue);

            if (m_filteredValues.Count() > m_filterValuesLength)
            {
                var fRemovedValue = m_filteredValues.Dequeue();
                m_dSumSin -= Math.Sin(fRemovedValue);
                m_dSumCos -= Math.Cos(fRemovedValue);
            }
        }

        /// <summary>
        /// Translates Android's status into SensorAccuracy, mapping Android's unreliable status to
        /// NoAccuracy. Any other status, such as NoContact, throws; OnSensorChanged catches and
        /// logs this, so no heading is raised for that reading.
        /// </summary>
        private SensorAccuracy MapAccuracy(SensorStatus androidAccuracy)
        {
            switch (androidAccuracy)
            {
                case SensorStatus.AccuracyMedium:
                    return SensorAccuracy.MediumAccuracy;
                case SensorStatus.AccuracyLow:
                    return SensorAccuracy.LowAccuracy;
                case SensorStatus.AccuracyHigh:
                    return SensorAccuracy.HighAccuracy;
                case SensorStatus.Unreliable:
                    return SensorAccuracy.NoAccuracy;
                default:
                    throw new ArgumentOutOfRangeException("androidAccuracy");
            }
        }
        #endregion
        #region Compass EventHandlers
        public void OnSensorChanged(SensorEvent e)
        {
            try
            {
                // Sensors are told apart by reference against the two instances looked up in
                // Start.
                if (e.Sensor == m_sensorAccelerometer)
                {
                    m_lastAccelerometerMeasurment = e.Values.ToArray();
                    m_lastAccelerometerEvent = e;
                    m_lastAccelerometerSet = true;
                }
                else if (e.Sensor == m_sensorOrientation)
                {
                    m_lastMagnetometerMeasurment = e.Values.ToArray();
                    m_lastMagnetometerEvent = e;
                    m_lastMagnetometerSet = true;
                }

                // A heading is computed only on magnetometer events and only once both sensors
                // have reported; accelerometer events just refresh the cached reading.
                if (m_lastAccelerometerSet && m_lastMagnetometerSet && e.Sensor == m_sensorOrientation)
                {
                    // GetRotationMatrix returns false when it cannot build a matrix from the two
                    // vectors, and the reading is then dropped.
                    if (SensorManager.GetRotationMatrix(m_rotationMatrixR, m_rotationMatrixI, m_lastAccelerometerMeasurment, m_lastMagnetometerMeasurment))
                    {
                        SensorManager.GetOrientation(m_rotationMatrixR, m_orientation);

                        float azimut = 0f;
                        // Adds a quarter turn for each step of display rotation, so the heading
                        // follows the screen and not the device's natural orientation; Rotation0
                        // adds nothing.
                        switch (m_dsp.Rotation)
                        {
                            case SurfaceOrientation.Rotation90:
                                azimut = (float)(Math.PI / 2);
                                break;

                            case SurfaceOrientation.Rotation180:
                                azimut = (float)(Math.PI);
                                break;

                            case SurfaceOrientation.Rotation270:
                                azimut = (float)(Math.PI * 1.5);
                                break;
                        }
                        var fValue = m_orientation[0] + azimut;

                        // The azimuth lies in [-π, π] and the offset is at most 1.5π, so one
                        // subtraction of 2π brings the sum back into (-π, π]. For example, 2.0 rad
                        // under Rotation90 gives 3.5708, which is above π, so the result is 3.5708
                        // - 6.2832 = -2.7124.
                        if (fValue > Math.PI)
                        {
                            fValue = (float)(fValue - 2 * Math.PI);
                        }

                        // Samples taken under another rotation carry a different offset, so the
                        // window and both sums are reset before the new value goes in.
                        if (m_LastSurfaceOrientation != m_dsp.Rotation)
                        {
                            m_dSumSin = 0;
                            m_dSumCos = 0;
                            m_filteredValues.Clear();
                            m_LastSurfaceOrientation = m_dsp.Rotation;
                        }

                        Add(fValue);

                        m_dValue = Average();

                        if (OnCompassValueChanged != null)
                        {
                            // Takes whichever status has the smaller numeric value, which is the
                            // lower accuracy of the two sensors on Android's scale from unreliable
                            // up to high.
                            var eAccurancy = ((int)m_lastMagnetometerEvent.Accuracy) < ((int)m_lastAccelerometerEvent.Accuracy) ? m_lastMagnetometerEvent.Accuracy : m_lastAccelerometerEvent.Accuracy;
                            OnCompassValueChanged(MapAccuracy(eAccurancy), m_dValue);
                        }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Handles only magnetometer accuracy changes that differ from the stored value. The
        /// incoming status is converted by its numeric value, not through MapAccuracy.
        /// </summary>
        public void OnAccuracyChanged(Sensor Sensor, SensorStatus eAccuracy)
        {
            try
            {
                var eSensorAccurancy = (SensorAccuracy)eAccuracy;
                if (Sensor == m_sensorOrientation && m_eAccuracy != eSensorAccurancy)
                {
                    // Leaving Unreliable restarts listening: the sensors are unregistered, the
                    // calling thread sleeps for 500 ms, and Start looks them up again and
                    // registers them on a fresh looper thread.
                    if (m_eAccuracy == SensorAccuracy.Unreliable)
                    {
                        Stop();
                        System.Threading.Thread.Sleep(500);
                        Start();
                    }
                    m_eAccuracy = eSensorAccurancy;
                    if (OnCompassAccuracyChanged != null)
                    {
                        OnCompassAccuracyChanged(m_eAccuracy);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// False until Start has looked up the sensors, and false on devices without a magnetic
        /// field sensor.
        /// </summary>
        public bool HasCompassSensor
        {
            get
            {
                if (m_sensorOrientation == null)
                    return false;

                return true;
            }
        }


        #endregion
        #region Compass Proxy
        /// <summary>
        /// ICompass proxy for consumers; it owns the service binding and re-raises the service's
        /// events through its own events.
        /// </summary>
        public class Compass : ICompass
        {
            #region Member

            /// <summary>
            /// Guards Start and Stop, so repeated calls in the same state do nothing.
            /// </summary>
            bool m_bIsStarted;
            CompassService m_compassService;
            SensorServiceConnection m_sensorServiceConnection;

            #endregion

            #region ICompass Members

            #region Public

            /// <summary>
            /// Binding runs on a background thread and returns at once. m_compassService stays null
            /// until Android reports the connection, so Value, Accuracy and HasCompass return their
            /// fallback values until then.
            /// </summary>
            public void Start()
            {
                if (m_bIsStarted) return;
                m_bIsStarted = true;

                log.Debug("Start compass service");
                new System.Threading.Thread(() =>
                    {
                        try
                        {
                            m_sensorServiceConnection = new SensorServiceConnection(null);
                            m_sensorServiceConnection.OnServiceConnectedEvent += (object sender, SensorListenerServiceBinder binder) =>
                                {
                                    m_compassService = (CompassService)binder.Service;
                                    m_compassService.OnCompassValueChanged += new OnCompassValueChangedEventHandler(ValueChanged);
                                    m_compassService.OnCompassAccuracyChanged += new OnCompassAccuracyChangedEventHandler(AccuracyChanged);
                                };

                            var intent = new Intent(Application.Context.ApplicationContext, typeof(CompassService));
                            // AutoCreate creates the service if needed, which leads to OnBind and
                            // starts the sensors.
                            Application.Context.BindService(intent, m_sensorServiceConnection, Bind.AutoCreate);
                        }
                        catch (Exception ex)
                        {
                            log.Error("error while binding service: " + ex.Message, ex);
                        }
                    }) { Name = "Binding Sensor Name" }.Start();
            }

            /// <summary>
            /// Unsubscribing with fresh delegates works because delegate equality compares target
            /// and method. The service is unbound whenever a connection was requested, including
            /// before the connection completes.
            /// </summary>
            public void Stop()
            {
                if (!m_bIsStarted) return;
                m_bIsStarted = false;

                log.Debug("Stop compass service");
                try
                {
                    if (m_compassService != null)
                    {
                        m_compassService.OnCompassValueChanged -= new OnCompassValueChangedEventHandler(ValueChanged);
                        m_compassService.OnCompassAccuracyChanged -= new OnCompassAccuracyChangedEventHandler(AccuracyChanged);
                        m_compassService = null;
                    }

                    if (m_sensorServiceConnection != null)
                    {
                        Application.Context.UnbindService(m_sensorServiceConnection);
                        m_sensorServiceConnection = null;
                    }
                }
                catch (Exception ex)
                {
                    log.Error("error while stopping sensor service" + ex.Message, ex);
                }
            }

            #endregion

            /// <summary>
            /// Total number of subscribers on both public events, read from the private backing
            /// events.
            /// </summary>
            private int NumberOfListeners
            {
                get
                {
                    return ((OnValueChangedEventHandler == null) ? 0 : OnValueChangedEventHandler.GetInvocationList().Length)
                        + ((OnAccuracyChangedEventHandler == null)
                        ? 0 : OnAccuracyChangedEventHandler.GetInvocationList().Length);
                }
            }

            #region Compass Event Handler

            private void AccuracyChanged(SensorAccuracy Accuracy)
            {
                if (OnAccuracyChangedEventHandler != null)
                {
                    OnAccuracyChangedEventHandler(Accuracy);
                }
            }

            /// <summary>
            /// A value paired with Unreliable accuracy is passed on as NaN, so subscribers never
            /// receive a heading flagged as unreliable.
            /// </summary>
            private void ValueChanged(SensorAccuracy Accuracy, double dSensorValue)
            {
                if (Accuracy == SensorAccuracy.Unreliable)
                    dSensorValue = Double.NaN;

                if (OnValueChangedEventHandler != null)
                {
                    OnValueChangedEventHandler(Accuracy, dSensorValue);
                }
            }

            #endregion

            #endregion

            #region ISensor Implementation

            /// <summary>
            /// NaN while not connected to the service.
            /// </summary>
            public double Value
            {
                get
                {
                    if (m_compassService == null)
                        return double.NaN;

                    return m_compassService.Value;
                }
            }

            public SensorAccuracy Accuracy
            {
                // NoContact is reported while not connected, which separates that case from a
                // connected service with poor accuracy.
                get 
                {
                    if (m_compassService == null)
                        return SensorAccuracy.NoContact;

                    return m_compassService.Accuracy;
                }
            }

            public bool HasCompass
            {
                get
                {
                    if (m_compassService == null)
                        return false;

                    return m_compassService.HasCompassSensor;
                }
            }


            #endregion

            #region ISensorEvents Implementation

            /// <summary>
            /// Occurs when [on value changed].
            /// </summary>
            public event SensorEvents.ValueChangedEventHandler OnValueChanged
            {
                // The public events forward to private backing events, so this class can
                // null-check and raise them in AccuracyChanged and ValueChanged.
                add { OnValueChangedEventHandler += value; }
                remove { OnValueChangedEventHandler -= value; }
            }
            private event SensorEvents.ValueChangedEventHandler OnValueChangedEventHandler;

            /// <summary>
            /// Occurs when [on accuracy changed].
            /// </summary>
            public event SensorEvents.AccuracyChangedEventHandler OnAccuracyChanged
            {
                add { OnAccuracyChangedEventHandler += value; }
                remove { OnAccuracyChangedEventHandler -= value; }
            }
            private event SensorEvents.AccuracyChangedEventHandler OnAccuracyChangedEventHandler;

            #endregion

            /// <summary>
            /// Initializes a new instance of the <see cref="Compass"/> class.
            /// </summary>
            public Compass()
            {
            }
        }

        #endregion

    }
}
