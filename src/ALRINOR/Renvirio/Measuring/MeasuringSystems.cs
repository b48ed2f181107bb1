/*
 * Process-wide registry of measuring systems that relays their activation, deactivation and
 * value-change events to one set of subscribers. The first access to Instance builds the
 * singleton, and its constructor starts the app's own measuring-system service. Systems are then
 * added through RegisterMeasuringSystem, which hooks their events to private relay methods.
 * Value-change events are relayed only while a system is active: activation attaches that handler
 * and deactivation detaches it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Android.App;
using Android.Content;

namespace ALRINOR.Renvirio.Measuring
{
    public class MeasuringSystems : IMeasuringSystems, IMeasuringSystemEvents
    {
        #region Singlet management
        #region Singlet Member
        private static MeasuringSystems s_Instance;
        #endregion
        #region Singlet Getter
        public static MeasuringSystems Instance
        {
            // Created lazily on first access, which also triggers the service start in the
            // constructor.
            get { return s_Instance ?? (s_Instance = new MeasuringSystems()); }
        }
        #endregion
        #endregion Singlet

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region IMeasurementSystems
        /// <summary>
        /// Registered systems in registration order, with at most one entry per Id.
        /// SupportedSystems exposes this list itself, not a copy.
        /// </summary>
        private List<IMeasuringSystem> m_lstMeasSys = new List<IMeasuringSystem>();

        public IEnumerable<IMeasuringSystem> SupportedSystems
        {
            get { return m_lstMeasSys; }
        }

        public IEnumerable<IMeasuringDeviceDriver> GetDrivers(IMeasuringSystem System)
        {
            // Gathers the drivers of the registered system with the given system's Id into a new
            // list.
            List<IMeasuringDeviceDriver> lstDrivers = new List<IMeasuringDeviceDriver>();
            foreach (IMeasuringSystem MeasSys in m_lstMeasSys)
            {
                if (MeasSys.Id == System.Id)
                {
                    lstDrivers.AddRange(MeasSys.GetDrivers());
                }
            }
            return lstDrivers;
        }
        #endregion IMeasurementSystems

        #region IMeasurementSystemRegistration
        // Activation/Deactivation of remote MeassuringSystem hardware implementations
        private MeasuringSystems()
        {
            // 3rd party plugins may use the context to register their measuring system(s) at app startup
            // MeasuringSystemService will reveive an intent, hold the context and call this measuringsystem context
            try
            {
                // SetPackage restricts the intent to this app's package. Any failure to start the
                // service is logged, and the singleton still comes into existence with an empty
                // list.
                Intent i = new Intent("com.alrinor.zenomobile." + "MeasuringSystemService");
                i.SetPackage(Application.Context.PackageName);

                Android.App.Application.Context.StartService(i);
            }
            catch (System.Exception x)
            {
                log.Error(x);
            }
        }

        /// <summary>
        /// Called by intent MeasurementSystemService with implementation holding the measuring system context
        /// </summary>
        public void RegisterMeasuringSystem(IMeasuringSystem measSys)
        {
            // The first system registered with a given Id wins. Later registrations with the same
            // Id are ignored entirely, and none of their events are hooked.
            if (m_lstMeasSys.Find(x => x.Id == measSys.Id) == null)
            {
                m_lstMeasSys.Add(measSys);

                // If this implements events, register to all events of this nstance
                IMeasuringSystemEvents Events = measSys as IMeasuringSystemEvents;
                if (Events != null)
                {
                    // Events may cross behind the C/PCL C# to which we can not marshal correctly
                    // take the Invoke methods in the Java C# and forward Events to subscribers
                    Events.OnActivated += InvokeOnActivated;
                    Events.OnDeactivated += InvokeOnDeactivated;

                    // An already active system gets its value relay here because its activation
                    // event was missed. Inactive systems get it later from InvokeOnActivated.
                    if (measSys.IsActive())
                    {
                        Events.OnValuesChanged += InvokeOnValuesChanged;
                    }
                }
            }
        }
        #endregion IMeasurementSystemRegistration

        #region IMeasurementSystemEvents
        public event MeasuringSystemEvents.OnActivatedHandler OnActivated;
        public event MeasuringSystemEvents.OnDeactivatedHandler OnDeactivated;
        public event MeasuringSystemEvents.OnValuesChangedHandler OnValuesChanged;

        /// <summary>
        /// Subscribers are notified before the value relay is attached. Because both share one try
        /// block, a throwing subscriber is logged and the system's value changes are then not
        /// relayed.
        /// </summary>
        private void InvokeOnActivated(ALRINOR.Renvirio.Measuring.IMeasuringSystem measSys)
        {
            try
            {
                OnActivated?.Invoke(measSys);

                // Register to measurement events of registered component (again we use Invoke methods to marshall calls)
                ((IMeasuringSystemEvents)measSys).OnValuesChanged -= InvokeOnValuesChanged;
                ((IMeasuringSystemEvents)measSys).OnValuesChanged += new MeasuringSystemEvents.OnValuesChangedHandler(InvokeOnValuesChanged);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Relays first, then detaches, so no further value changes from this system reach
        /// subscribers until it is activated again.
        /// </summary>
        private void InvokeOnDeactivated(ALRINOR.Renvirio.Measuring.IMeasuringSystem measSys)
        {
            try
            {
                OnDeactivated?.Invoke(measSys);

                // stop to listen to results
                ((IMeasuringSystemEvents)measSys).OnValuesChanged -= InvokeOnValuesChanged;
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Exceptions from subscribers are logged here, so they never propagate back to the
        /// measuring system that raised the event.
        /// </summary>
        private void InvokeOnValuesChanged(ALRINOR.Renvirio.Measuring.IMeasuringSystem measuring)
        {
            try
            {
                OnValuesChanged?.Invoke(measuring);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }
        #endregion IMeasurementSystemEvents
    }
}
