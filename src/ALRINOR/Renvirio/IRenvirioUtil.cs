namespace ALRINOR.Renvirio
{
    /// <summary>
    /// interface for Renvirio Utility
    /// </summary>
    public interface IRenvirioUtil
    {
        /// <summary>
        /// get the public key used to generate the strong name of the Renvirio Server
        /// </summary>
        string PublicKey { get; }

        /// <summary>
        /// generate hash value from equipment number
        /// </summary>
        /// <param name="strEquipmentNumber">equipment number</param>
        /// <returns>hash value corresponding to the equipment number</returns>
        string GenerateEquipmentNumberHash( string strEquipmentNumber );

        /// <summary>
        /// generate hash value from the equipment number and the serial number
        /// </summary>
        /// <param name="strSerialNumber">serial number</param>
        /// <param name="strEquipmentNumber">equipment number</param>
        /// <returns>hash value</returns>
        string GenerateEquipmentNumberHash( string strSerialNumber, string strEquipmentNumber );
    }
}
