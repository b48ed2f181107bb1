/*
 * A notification with ID, title, message, untyped Data, lifetime and priority; TimeStamp is
 * get-only, and OnClick handles a tap.
 */
using System;

namespace ALRINOR.Renvirio.Framework
{
    public interface INotification
    {
        int ID
        { get; set; }


        string Title
        { get; set; }

        string Message
        { get; set; }

        object Data
        { get; set; }

        DateTime TimeStamp
        { get; }

        NotificationLifetime Lifetime
        { get; set; }

        bool HighPriority
        { get; set; }

        void OnClick();

    }
}
