/*
 * Message carrier with static string keys for position lost or regained, other, RTK debug, and
 * limit exceeded or ok. An instance holds one message in Message.
 */
namespace ALRINOR.Renvirio.XForms
{
    public class LocalNotification
    {
        public static string MessageLostPosition = "LocalNotifLostPos";
        public static string MessageGotPosition = "LocalNotifGotPos";
        public static string MessageOther = "LocalNotifOther";
        public static string MessageRTKDebug = "LocalNotifRTKDebug";
        public static string MessageLimitExceeded = "LocalLimitExceeded";
        public static string MessageLimitOk = "LocalLimitOk";

        public string Message { get; set; }
    }
}
