/*
 * Enumerations shared across the framework; several give a second name to an existing value, so an
 * alias compares equal to the member it names and a switch cannot list both.
 */
using System;

namespace ALRINOR.Renvirio.Framework
{ 
    public enum NetworkType
    {
        None,
        Wifi,
        Any,
        WiFi = Wifi,
        UHFAndGSM
    }

    public enum UpdateCode
    {
        RenvirioField_W7,
        RenvirioField_WEmbedded,
        RenvirioField_CE,
        RenvirioField_Android,
        RenvirioConnect_W7,
        RenvirioConnect_WEmbedded,
        RenvirioConnect_CE,
        RenvirioConnect_Android,
        RenvirioMobile_W7,
        RenvirioMobile_WEmbedded,
        RenvirioMobile_CE,
        RenvirioMobile_Android,
        RenvirioMobile_Android_BYOD,
        /// <summary>
        /// Aliases reuse the platform codes 0 to 12; they add no new values.
        /// </summary>
        UPDZF_W7 = RenvirioField_W7,
        UPDZF_WE = RenvirioField_WEmbedded,
        UPDZF_WC = RenvirioField_CE,
        UPDZF_AD = RenvirioField_Android,
        UPDZC_W7 = RenvirioConnect_W7,
        UPDZC_WE = RenvirioConnect_WEmbedded,
        UPDZC_WC = RenvirioConnect_CE,
        UPDZC_AD = RenvirioConnect_Android,
        UPDZM_W7 = RenvirioMobile_W7,
        UPDZM_WE = RenvirioMobile_WEmbedded,
        UPDZM_WC = RenvirioMobile_CE,
        UPDZM_AD = RenvirioMobile_Android,
        /// <summary>
        /// Set to 13, so the members after it continue from there: DDVExport is 14 and Football is
        /// 17.
        /// </summary>
        UPDZM_AD64 = RenvirioMobile_Android_BYOD + 1,
        DDVExport,
        NovatelAntenna,
        NovatelAntennaAndroid,
        Football
    }

    public enum UpdateStatus
    {
        None,
        Available,
        update_ok = Available
    }

    public enum TaskState
    {
        Unknown,
        Started,
        Stopped,
        Aborted,
        Finished,
        Running,
        /// <summary>
        /// InProgress and Busy equal Running (5); Starting then takes 6, because a member after an
        /// alias counts on from it.
        /// </summary>
        InProgress = Running,
        Busy = Running,
        Starting,
        Aborting,
        Finishing
    };

    public enum RenvirioVisibility
    {
        Visible,
        Invisible,
        Gone,
        Show = Visible,
        Visiblle = Visible,
        Hidden = Invisible,
        Hide = Invisible,
        Collapsed = Gone,
        Safe = Gone
    }


    /// <summary>
    /// General starts at 1, so the default value 0 of this type has no name.
    /// </summary>
    public enum ToolCategoryType
    {
        General = 1,
    }

    /// <summary>
    /// States combine bitwise, for example Enabled | Pressed is 5.
    /// </summary>
    [Flags]
    public enum ToolState
    {
        Enabled = 0x1,
        Disabled = 0x2,
        Pressed = 0x4
    }

    public enum NotificationLifetime
    {
        Short,
        Long,
        Permanent,
        /// <summary>
        /// Toast is Short (0), which is also the lifetime of a Notification constructed without
        /// one.
        /// </summary>
        Toast = Short
    }

    public enum PositionUsageType
    {
        NewPosition,
        ResetPosition,
        VerifyPosition,
        ImprovePosition,
        PositionUsageUndefined
    }
    
    public enum ProjectPathType
    {
        Root,
        Images,
        Videos,
        Observations,
        Documents,
        Audio,
        Image = Images,
        Video = Videos,
        Document = Documents
    }

    public enum PositionActivationType
    {
        Manual,
        Automatic
    }

    /// <summary>
    /// Unknown is 0 and therefore the default value; Succeeded, NoError and ConnectionSuccess all
    /// equal 1.
    /// </summary>
    public enum SmartPosConnectionError
    {
        Unknown,
        Succeeded,
        NetworkNotAvailable,
        ServerNotAvailable,
        ServiceNotAvailable,
        UserNotRegistered,
        SubscriptionNotValid,
        NoError = Succeeded,
        ConnectionSuccess = Succeeded
    }
}
