
/*
 * Event payloads derived from ThreadSafeEvent: an idle warning message, a received notification,
 * and a logged-off notice carrying an administrator id and a message. Their properties have
 * internal setters.
 */
namespace RASAdminEngine.Core.Events
{
    public class IdleWarningEvent : ThreadSafeEvent
    {
        public string Message { get; internal set; }

        public IdleWarningEvent(string message)
        {
            Message = message;
            // Of the three types, only the idle warning sets EventType in its constructor.
            EventType = PSNotifType.IdleWarning;
        }
    }

    public class RASNotificationEvent : ThreadSafeEvent
    {
        /// <summary>
        /// Notification received after successful subscription.
        /// </summary>
        public CRASNotif Notification { get; internal set; }

        public RASNotificationEvent(CRASNotif notification)
        {
            Notification = notification;
        }
    }

    public class SessionLoggedOffNotif : ThreadSafeEvent
    {
        public uint AdministratorId { get; internal set; }

        public string Message { get; internal set; }

        public SessionLoggedOffNotif(uint id, string message)
        {
            AdministratorId = id;
            Message = message;
        }
    }
}
