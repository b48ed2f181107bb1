namespace Alrinor.Common.SmartRover
{
    /// <summary>
    /// RTCM 3 rover reject information.
    /// </summary>
    public class RoverRejectInfo
    {
        /// <summary>
        /// Reason why rover was rejected.
        /// </summary>
        public RoverRejectReason Reason { get; }

        /// <summary>
        /// Description of reason why rover was rejected.
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// Create instance.
        /// </summary>
        /// <param name="reason">Reason rover was rejected.</param>
        /// <param name="description">Reason why rover was rejected.</param>
        public RoverRejectInfo(RoverRejectReason reason, string description)
        {
            this.Reason = reason;
            this.Description = description;
        }
    }
}
