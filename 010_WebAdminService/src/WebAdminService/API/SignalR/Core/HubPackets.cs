/*
 * Defines the JSON packets exchanged over the SignalR hub and turns a request packet into an
 * engine input model. A HubRequestPacket carries the command name, transaction id, parameters and
 * files. GetInputModel deserializes the parameters into the model type the process declares,
 * records which top-level names were sent and resolves a parameter set from them.
 * SignalRInputModelWrapper lets the hub give the event channel name to subscription models, and
 * HubResponsePacket and HubEventPacket carry results, errors and pushed events back to the client.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Processes.AdminRuntimeProc;
using System.Linq;
using Utility = WebAdminService.API.REST.Core;

namespace WebAdminService.API.SignalR.Core
{
    /// <summary>
    /// Lets Newtonsoft.Json fill properties whose setter is not public, such as private or internal
    /// set properties on input models.
    /// </summary>
    public class PrivateResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            // Only members the default resolver marked read-only are reconsidered; fields and
            // properties with no setter at all stay read-only, because the cast gives null for
            // non-properties and GetSetMethod(true) gives null when no setter exists.
            if (!property.Writable)
            {
                bool isSettable = (member as System.Reflection.PropertyInfo)?.GetSetMethod(true) != null;
                property.Writable = isSettable;
            }
            return property;
        }
    }

    public class SignalRInputModelWrapper
    {
        public readonly IInputModel Object;

        public SignalRInputModelWrapper(IInputModel model)
        {
            Object = model;
        }

        /// <summary>
        /// Only a model whose exact runtime type is SubscribeAdminRuntimeEventsProcModel receives
        /// the channel name; derived types and a null model are left unchanged.
        /// </summary>
        internal void SetChannelName(string channelName)
        {
            if (Object == null ||
                Object.GetType() != typeof(SubscribeAdminRuntimeEventsProcModel))
            {
                return;
            }
            ((SubscribeAdminRuntimeEventsProcModel)Object).SetChannelName(channelName);
        }
    }

    public class HubRequestPacket
    {
        [JsonProperty("cmd")]
        public string ProcessName { get; internal set; }

        [JsonProperty("tid")]
        public string TransactionId { get; internal set; }

        [JsonProperty("params")]
        public JObject Parameters { get; internal set; }

        [JsonProperty("files")]
        public FileDetails[] Files { get; internal set; }

        /// <summary>
        /// Has no JsonProperty and a non-public setter, so default serialization neither reads nor
        /// writes it; the hub sets it to address the reply.
        /// </summary>
        internal string ConnectionId { get; set; }

        public SignalRInputModelWrapper GetSignalRInputModel(IProcessInfo processInfo)
        {
            var model = GetInputModel(processInfo);
            return new SignalRInputModelWrapper(model);
        }

        public IInputModel GetInputModel(IProcessInfo processInfo)
        {
            // Returns null when the process is unknown or takes no input model, so callers must
            // handle a null model.
            if (processInfo == null ||
                !processInfo.UsesInputModel())
                return null;

            // get the input model
            var serializerSettings = new JsonSerializerSettings();
            serializerSettings.Converters.Add(new SecureStringConverter());
            serializerSettings.ContractResolver = new PrivateResolver();

            // Preprocess request for enum nested object parsing
            Utility.InputModelBinder.PrepareRequest(Parameters, processInfo.GetModelType(), true);

            // Each call builds a fresh model from the current Parameters, so names added to
            // Parameters later show up in the next call.
            var model = (IInputModel)JsonConvert.DeserializeObject(Parameters.ToString(), processInfo.GetModelType(), serializerSettings);

            // also, parse the names of the parameters that are bound
            model.SetBoundParameters(new BoundParams(Parameters.Properties().Select(p => p.Name).ToList()));
            var parameterSetName = ProcessEngine.ResolveParameterSet(model.GetBoundParameters(), model);
            model.SetParameterSetName(parameterSetName);

            return model;
        }

        internal bool IsAPLock()
        {
            // The "apLock" key is matched ignoring case; a missing key or null Parameters yields
            // false.
            if (Parameters != null
                && Parameters.TryGetValue("apLock",
                    System.StringComparison.OrdinalIgnoreCase, out var prop))
                return prop.ToObject<bool>();
            else
                return false;
        }
    }

    public class ErrorInfo
    {
        public uint HttpCode { get; set; }
        public string HttpMessage { get; set; }
        public string ErrorMessage { get; set; }
        public ErrorCode ErrorCode { get; set; }

        public ErrorInfo(string message, uint code, string codeInfo, ErrorCode errorCode)
        {
            ErrorMessage = message;
            HttpCode = code;
            HttpMessage = codeInfo;
            ErrorCode = errorCode;
        }
    }

    public class HubEventPacket
    {
        [JsonProperty("eventType")]
        public int EventType { get; internal set; }

        [JsonProperty("data")]
        public object Data { get; internal set; }
        public HubEventPacket(int eventType, object data)
        {
            EventType = eventType;
            Data = data;
        }
    }

    /// <summary>
    /// On success Error is null; on a handled engine error Data and Files are null, as
    /// RASHubContext builds it.
    /// </summary>
    public class HubResponsePacket
    {
        [JsonProperty("cmd")]
        public string Command { get; set; }

        [JsonProperty("tid")]
        public string Transaction { get; set; }

        [JsonProperty("error")]
        public ErrorInfo Error { get; set; }

        [JsonProperty("data")]
        public object Data { get; set; }

        [JsonProperty("files")]
        public FileDetails[] Files { get; set; }

        public HubResponsePacket(string cmd, ErrorInfo error, string transactionId, object data, FileDetails[] files)
        {
            Command = cmd;
            Data = data;
            Error = error;
            Transaction = transactionId;
            Files = files;
        }
    }
}
