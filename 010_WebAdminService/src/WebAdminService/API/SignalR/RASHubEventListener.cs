using Microsoft.AspNetCore.SignalR;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Events;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using System.Threading.Tasks;

namespace WebAdminService.API.SignalR
{
    using Core;
    using Exceptions = RASAdminEngine.Core.Exceptions;

    /// <summary>
    /// On the wire the members are named "param", "name" and "data". The setters are internal, so
    /// only this assembly fills them.
    /// </summary>
    public class FileDetails
    {
        [JsonProperty("param")]
        public string Parameter { get; internal set; }

        [JsonProperty("name")]
        public string Name { get; internal set; }

        [JsonProperty("data")]
        public string Data { get; internal set; }
    }

    /// <summary>
    /// Listener to changes. This class is a forwarder to the the clients. 
    /// The events that it listens to are published by the model ctx.
    /// </summary>
    public class ClientNotificationListener : ILoggingHandler
    {
        /// <summary>
        /// Forwards engine events to a single SignalR caller. Each event is wrapped in a
        /// HubEventPacket and sent to the client method "ProcessEvents".
        /// </summary>
        private readonly IClientProxy Caller;
        private readonly HubCallerContext CallerContext;
        private readonly JsonSerializer CamelCaseSerializer;
        
        readonly string ChannelName;

        public ClientNotificationListener(IClientProxy caller, HubCallerContext callerContext, string channelName)
        {
            Caller = caller;
            CallerContext = callerContext;

            ChannelName = channelName;

            // Camel Case Serializer to send json packet
            CamelCaseSerializer = new JsonSerializer()
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            };
        }

        /// <summary>
        /// This function is called when the respinse has between sent
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public void OnRASNotif(CRASNotif notif)
        {
            if (notif == null)
                throw new Exceptions.RASOperationException(ErrorCode.GenericFailure, ResourceName.WebAdmin_Console_HubProxyConnection);

            // Only msgId and message reach the client; other notification members stay on the
            // server.
            var o = new
            {
                notif.msgId,
                notif.message
            };

            ProcessEvents((notif as EventBase).EventType, JObject.FromObject(o, CamelCaseSerializer));
        }

        public void OnUpdateObjNotif(UpdateObjNotif notif)
        {
            if (notif == null)
                throw new Exceptions.RASOperationException(ErrorCode.GenericFailure, ResourceName.WebAdmin_Console_HubProxyConnection);

            // This uses the default settings, so the client receives the update as a JSON string
            // inside "result", with the original property names rather than a nested camel-case
            // object.
            var serializedNotif = JsonConvert.SerializeObject(notif as object);

            var o = new
            {
                result = serializedNotif
            };

            ProcessEvents((notif as EventBase).EventType, JObject.FromObject(o, CamelCaseSerializer));
        }

        /// <summary>
        /// Logged Out Event. This notification is only raised when a user is kicked out.
        /// </summary>
        /// <param name="loggedOutNotif"></param>
        /// <returns></returns>
        public void OnLoggedOut(SessionLoggedOffNotif notif)
        {
            if (notif == null)
                throw new Exceptions.RASOperationException(ErrorCode.GenericFailure, ResourceName.WebAdmin_Console_HubProxyConnection);

            var o = new
            {
                message = notif.Message
            };

            ProcessEvents((notif as EventBase).EventType, JObject.FromObject(o, CamelCaseSerializer));
        }

        public void OnLoggingOff(IdleWarningEvent notif)
        {
            if (notif == null)
                throw new Exceptions.RASOperationException(ErrorCode.GenericFailure, ResourceName.WebAdmin_Console_HubProxyConnection);

            var o = new
            {
                message = notif.Message
            };

            ProcessEvents((notif as EventBase).EventType, JObject.FromObject(o, CamelCaseSerializer));
        }

        public void OnAdminRuntimeEvent(AdminRuntimeEvent adminRuntimeEvent)
        {
            // JSONEvent must hold a valid JSON object, because JObject.Parse below throws
            // otherwise. Parsing happens only after the channel filter has passed.
            if (adminRuntimeEvent == null)
                throw new Exceptions.RASOperationException(ErrorCode.GenericFailure, ResourceName.WebAdmin_Console_HubProxyConnection);

            // check for channel name
            if (!IsSameChannel(adminRuntimeEvent.ChannelName))
                return;


            // RASAdminEngine object contains the JSON data in string format this is because if we parse error for now in
            //RASAdminEngine. So parsing in WebAdmin Service
            
            ProcessEvents(PSNotifType.PSNOTIFTYPE_PSECORE, JObject.Parse(adminRuntimeEvent.JSONEvent));
        }

        /// <summary>
        /// Exact, case-sensitive comparison; runtime events from any other channel are dropped
        /// without notice.
        /// </summary>
        bool IsSameChannel(string channelName)
        {
            return channelName == ChannelName;
        }

        /// <summary>
        /// The event type goes out as its integer value. The packet is turned into a JSON string
        /// first, so the client gets one string argument that it has to parse itself.
        /// </summary>
        Task ProcessEvents(PSNotifType eventType, object notif)
        {
            var packet = new HubEventPacket((int)eventType, notif);

            // Seirializing the packets manually then sending it as JObject.
            string packetJSONString = JObject.FromObject(packet, CamelCaseSerializer).ToString();
            
            return Caller.SendAsync("ProcessEvents", packetJSONString);
        }

        public void Log(string message, LogLevel level)
        {
            // Log lines go out as plain strings under PSNOTIFTYPE_LOGGING; the level is not
            // forwarded.
            ProcessEvents(PSNotifType.PSNOTIFTYPE_LOGGING, message);
        }
    }
}
