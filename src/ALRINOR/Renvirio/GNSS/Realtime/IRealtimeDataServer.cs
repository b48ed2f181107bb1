using System;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
    /// <summary>
    /// Description of IRealtimeDataServer
    /// </summary>
    public interface IRealtimeDataServer
    {
        String Address { get; set; }

        Guid ID { get; }

        DateTime ModificationDate { get; }

        /// <summary>
        /// This field is called Mountpoint in the configuration and setup modele.
        /// </summary>
        String MountpointID { get; set; }

        /// <summary>
        /// This field is called Reference System in the configuration and setup modele.
        /// </summary>
        String CoordinateReferenceSystem { get; set; }
        
        String Name { get; set; }
        
        String Password { get; set; }
        
        int PortNumber { get; set; }

        /// <summary>
        /// Type of realtime data serve
        /// </summary>
        RealtimeDataServerType Type { get; set; }

        Boolean UseNTRIP { get; set; }

        String UserID { get; set; }

        /// <summary>
        /// Create a copy of this object with a new ID.
        /// </summary>
        object Clone();

        bool Equals(object obj);

        int GetHashCode();

        String ToString();
    }

    /// <summary>
    /// Type of realtime data serve
    /// </summary>
    public enum RealtimeDataServerType
    {
        Unknown = 0,
        
        /// <summary>
        /// Smart Net
        /// </summary>
        SmartNet = 1,
        
        /// <summary>
        /// Spider or other server
        /// </summary>
        Spider = 2,

        // Names used by callers (aliases share the value they stand for).
        Smartnet = SmartNet
    }
}
