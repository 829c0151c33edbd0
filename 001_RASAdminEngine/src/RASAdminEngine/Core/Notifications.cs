using Newtonsoft.Json.Linq;

namespace RASAdminEngine.Core
{
    /// <summary>
    /// Notification raised by RemoteSettings.dll for a session (sync after apply, support request progress):
    /// <see cref="msgId"/> is the notification id, <see cref="message"/> its text parameter.
    /// </summary>
    public class CRASNotif : ThreadSafeEvent
    {
        public string context;
        public uint msgId;
        public string message;

        /// <summary>
        /// The native id and text parameter are stored as they arrive, and type becomes the
        /// EventType.
        /// </summary>
        internal CRASNotif(string context, PSNotifType type, uint id, string param)
        {
            this.context = context;
            this.msgId = id;
            this.message = param;
            EventType = type;
        }
    }

    /// <summary>
    /// An object changed on the farm; <see cref="AdminObj"/> holds the object's admin data as sent by the native library.
    /// </summary>
    public class UpdateObjNotif : ThreadSafeEvent
    {
        public string AdminObj { get; internal set; }

        internal UpdateObjNotif(string adminObj)
        {
            AdminObj = adminObj;
            EventType = PSNotifType.UpdateObjNotif;
        }
    }

    /// <summary>
    /// Result (XML) of an AD integration settings validation.
    /// </summary>
    public class ValidateADSettingsNotif : ThreadSafeEvent
    {
        public string XML { get; internal set; }

        internal ValidateADSettingsNotif(string xml)
        {
            XML = xml;
            EventType = PSNotifType.VerifyADSettings;
        }
    }

    /// <summary>
    /// Admin runtime event (JSON) sent to the channel that subscribed to it.
    /// </summary>
    public class AdminRuntimeEvent : ThreadSafeEvent
    {
        public string ChannelName { get; internal set; }

        public string JSONEvent { get; internal set; }

        /// <summary>
        /// JObject.Parse throws on text that is not a JSON object, so no event is built from such
        /// text. A missing ChannelName leaves ChannelName null.
        /// </summary>
        internal AdminRuntimeEvent(string jsonEvent)
        {
            JSONEvent = jsonEvent;
            ChannelName = (string)JObject.Parse(jsonEvent)["ChannelName"];
            EventType = PSNotifType.AdminRuntimeEvent;
        }
    }
}
