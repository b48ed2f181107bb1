using System;

namespace ALRINOR.Renvirio.Framework
{ 
    public enum NetworkType
    {
        None,
        Wifi,
        Any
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
        RenvirioMobile_Android_BYOD
    }

    public enum UpdateStatus
    {
        None,
        Available
    }

    public enum TaskState
    {
        Unknown,
        Started,
        Stopped,
        Aborted,
        Finished,
        Running
    };

    public enum RenvirioVisibility
    {
        Visible,
        Invisible,
        Gone
    }


    public enum ToolCategoryType
    {
        General = 1,
    }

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
        Toast = Short
    }

    public enum PositionUsageType
    {
        NewPosition,
        ResetPosition,
        VerifyPosition,
        ImprovePosition
    }
    
    public enum ProjectPathType
    {
        Root,
        Images,
        Videos,
        Observations,
        Documents,
        Audio
    }

    public enum PositionActivationType
    {
        Manual,
        Automatic
    }

    public enum SmartPosConnectionError
    {
        Unknown,
        Succeeded,
        NetworkNotAvailable,
        ServerNotAvailable,
        ServiceNotAvailable,
        UserNotRegistered,
        SubscriptionNotValid
    }
}
