namespace ALRINOR.Renvirio.Measuring
{
    /// <summary>
    /// Notification of measurement device activities
    /// </summary>
    public interface IMeasuringDeviceEvents
    {
        /// <summary>
        /// Triggered if device connected.
        /// </summary>
        event MeasuringDeviceEvents.OnConnectedHandler OnConnected;

        /// <summary>
        /// Device disconnected. This event should also be triggered
        /// if device could not be connected.
        /// </summary>
        event MeasuringDeviceEvents.OnDisconnectedHandler OnDisconnected;

        /// <summary>
        /// Values have changed. This event requires that Renvirio
        /// queries to GetValues and will iterate all reurn values.
        /// This allows it to compare new and old values.
        /// </summary>
        event MeasuringDeviceEvents.OnValuesChangedHandler OnValuesChanged;

        /// <summary>
        /// Value has changed, used to display unchanged values.
        /// Renvirio  will NEVER call GetValue but handle the returned value.
        /// This event is not in use, do not implement.
        /// </summary>
        event MeasuringDeviceEvents.OnValueChangedHandler OnValueChanged;
    }
}
