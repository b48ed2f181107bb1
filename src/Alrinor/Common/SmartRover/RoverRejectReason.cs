namespace Alrinor.Common.SmartRover
{
    /// <summary>
    /// Rover connection failure reasons returned in the RTCM 4092 notification message
    /// </summary>
    public enum RoverRejectReason : uint
    {
        /// <summary>
        /// Unknown reason
        /// </summary>
        Unknown = 0x00FFFFFF,

        /// <summary>
        /// Free
        /// </summary>
        Free = 0x00,

        /// <summary>
        /// Too many connections
        /// </summary>
        TooManyConnections = 0x01,

        /// <summary>
        /// Too many auth requests
        /// </summary>
        TooManyAuthRequests = 0x02,

        /// <summary>
        /// Location out of region
        /// </summary>
        LocationOutOfRegion = 0x03,

        /// <summary>
        /// No data left network boundaries
        /// </summary>
        NoDataLeftNetworkBounderies = 0x04,

        /// <summary>
        /// No data
        /// </summary>
        NoData = 0x05,

        /// <summary>
        /// No data, you are outside (the defined network boundaries)
        /// </summary>
        NoDataYouAreOutSide = 0x06,

        /// <summary>
        /// Switched to single Site
        /// </summary>
        SwitchedToSingleSite = 0x07,

        /// <summary>
        /// Fall forward
        /// </summary>
        FallForward = 0x08,

        /// <summary>
        /// Missing or invalid handshake information
        /// </summary>
        MissingOrInvalidHandshakeInformation = 0x09,

        /// <summary>
        /// Attempt to connect to unauthorized network
        /// </summary>
        AttemptToConnectToUnauthorizedNetwork = 0x0A,

        /// <summary>
        /// No subscription for SmartRover
        /// </summary>
        NoSubscriptionForSmartRover = 0x0B,
    }
}
