/*
 * Declares a measuring system with an identity, a settable device and calls for loading, saving,
 * activating, starting up and shutting down, together with its activation and value-change events
 * and a collection that lists supported systems and the drivers for each.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.Measuring
{
    public interface IMeasuringSystem
    {
        Guid Id { get; }
        string Name { get; }
        string Description { get; }

        IMeasuringDevice Device { get; set; }
        bool RequiresPosition { get; set; }

        void Load();
        void Save();

        bool IsActive();
        void Activate();
        void Deactivate();
        
        void Startup();
        void Shutdown();

        IEnumerable<IMeasuringDeviceDriver> GetDrivers();
    }

    public interface IMeasuringSystemEvents
    {
        event MeasuringSystemEvents.OnActivatedHandler OnActivated;
        event MeasuringSystemEvents.OnDeactivatedHandler OnDeactivated;
        event MeasuringSystemEvents.OnValuesChangedHandler OnValuesChanged;
    }
    
    public interface IMeasuringSystems
    {
        IEnumerable<IMeasuringSystem> SupportedSystems { get; }
        /// <summary>
        /// Inside an implementation, the parameter named System hides the System namespace, so
        /// namespace members there need the global:: prefix.
        /// </summary>
        IEnumerable<IMeasuringDeviceDriver> GetDrivers(IMeasuringSystem System);
    }
}
