/*
 * A notification message with a process-wide id counter; every constructor chains to the
 * parameterless one, which assigns the next id and the creation time, and OnClick raises
 * NotificationClicked.
 */
using System;
using System.Threading;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// A message for the notification manager; derive from it to react to OnClick.
    /// </summary>
    public class Notification : INotification, INotificationMessageEvents
    {
        /// <summary>
        /// Shared by all instances; the first generated id is 1.
        /// </summary>
        private static int s_nLastId;

        protected int m_nId;
        protected string m_strTitle;
        protected string m_strMsg;
        protected object m_objData;
        protected DateTime m_timeStamp;
        protected NotificationLifetime m_eLifetime;
        protected bool m_bHighPriority;

        public event NotificationMessageEvents.OnNotificationClicked NotificationClicked;

        public Notification()
        {
            // Interlocked keeps ids distinct when notifications are created on several threads.
            m_nId = Interlocked.Increment(ref s_nLastId);
            m_timeStamp = DateTime.Now;
        }

        public Notification(string strMessage, NotificationLifetime eLifetime) : this()
        {
            m_strMsg = strMessage;
            m_eLifetime = eLifetime;
        }

        public Notification(string strTitle, string strMessage) : this()
        {
            m_strTitle = strTitle;
            m_strMsg = strMessage;
        }

        /// <summary>
        /// The given id replaces the generated one, though the shared counter has already advanced
        /// by one.
        /// </summary>
        public Notification(int nId, string strTitle, string strMessage) : this(strTitle, strMessage)
        {
            m_nId = nId;
        }

        public int ID { get { return m_nId; } set { m_nId = value; } }

        public string Title { get { return m_strTitle; } set { m_strTitle = value; } }

        public string Message { get { return m_strMsg; } set { m_strMsg = value; } }

        public object Data { get { return m_objData; } set { m_objData = value; } }

        /// <summary>
        /// Set once at construction to local time; it has no setter.
        /// </summary>
        public DateTime TimeStamp { get { return m_timeStamp; } }

        public NotificationLifetime Lifetime { get { return m_eLifetime; } set { m_eLifetime = value; } }

        public bool HighPriority { get { return m_bHighPriority; } set { m_bHighPriority = value; } }

        /// <summary>
        /// Overrides should call the base method, or NotificationClicked is not raised.
        /// </summary>
        public virtual void OnClick()
        {
            NotificationClicked?.Invoke(this);
        }
    }
}
