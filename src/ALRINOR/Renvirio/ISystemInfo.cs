namespace ALRINOR.Renvirio
{
    /// <summary>
    /// interface for system information query
    /// </summary>
    public interface ISystemInfo
    {
        /// <summary>
        /// Determines if the platform is targeting the Alrinor device
        /// </summary>
        /// <returns>Returns true if it is running on the Alrinor device, otherwiser returns false</returns>
        bool IsAlrinorDevice();

        /// <summary>
        /// Determines if the platform is Smartnet rover
        /// </summary>
        bool IsSmartNetRover();

        /// <summary>
        /// get the equipment number on the Alrinor device
        /// </summary>
        /// <returns>equipment number, 0 = failed to get the equipment number</returns>
        uint GetEquipmentNumber();
    }
}
