using Microsoft.AspNetCore.SignalR;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WebAdminService.API.SignalR
{
    using Core;
    using RASAdminEngine.Processes.SignalRProc;
    using Exceptions = RASAdminEngine.Core.Exceptions;

    /// <summary>
    /// SignalR creates a new hub instance for each call, so per-connection state lives in
    /// Context.Items under "RequestChunks", "Cache" and "Session".
    /// </summary>
    public class ProcessHub : Hub
    {
        private readonly IHubContext<ProcessHub> HubContext;
        private readonly ILocalizationService LocalizationService;

        public ProcessHub(IHubContext<ProcessHub> hubContext, ILocalizationService localizationService)
        {
            this.HubContext = hubContext;
            this.LocalizationService = localizationService;
        }

        /// <summary>
        /// Main entry point of SignalR server.
        /// </summary>
        /// <returns></returns>
        internal Task ProcessRequest(HubRequestPacket request, RASHubContext rasHub)
        {
            // This sets the id on the same packet object the RAS hub context was built with, so
            // processing sees the caller's connection id.
            request.ConnectionId = Context.ConnectionId;

            return rasHub.ProcessRequestAsync();
        }

        /// <summary>
        /// Processes the chunked request.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="last">if <c>true</c> [last].</param>
        /// <param name="dataChunk">The data chunk.</param>
        /// <returns></returns>
        public Task ProcessChunkRequest(int id, bool last, string dataChunk)
        {
            // Partial payloads are kept per connection, keyed by request id, until the chunk
            // flagged last arrives.
            var requests = (Dictionary<int, string>)Context.Items["RequestChunks"];

            if (requests == null)
            {
                requests = new Dictionary<int, string>();
                Context.Items.Add("RequestChunks", requests);
            }

            // Chunks are appended in call order; e.g. "ab" then "cd" with last=true yields "abcd".
            string content;
            if (requests.TryGetValue(id, out content))
                content += dataChunk;
            else
                content = dataChunk;
            if (last == false) //recieved only part of the request, which will be finalized on the last chunk call.
            {
                requests[id] = content;
                return Task.CompletedTask;
            }

            // The slot is nulled rather than removed; a later request reusing this id starts
            // fresh, because null plus a chunk is just the chunk.
            requests[id] = null;

            // Only the full reassembled text reaches JSON parsing.
            return ProcessRequest(content);
        }

        /// <summary>
        /// Processes from JSON string.
        /// </summary>
        /// <returns></returns>
        public Task ProcessRequest(string json)
        {
            if (string.IsNullOrEmpty(json))
                throw new Exceptions.RASOperationException(ErrorCode.GenericFailure, ResourceName.GetMessage_Empty_JSON_Request);

            //1) serialize the request (since its a generic packet, this is going to be pretty fast and not alocate large memory.)
            HubRequestPacket request = JsonConvert.DeserializeObject<HubRequestPacket>(json);

            //2) create the hub context (this object contains all we need to process the request)
            RASHubContext rasHub = new RASHubContext(Context, HubContext, request, this.LocalizationService);

            //3) process the request
            return this.ProcessRequest(request, rasHub);
        }

        /// <summary>
        /// Each connection gets its own LockedSettings, which OnDisconnectedAsync reads back for
        /// cleanup.
        /// </summary>
        public override Task OnConnectedAsync()
        {
            this.Context.Items.Add("Cache", new LockedSettings());

            return Task.CompletedTask;
        }

        /// <summary>
        /// This can be called by the client or can be called automatically
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        public override Task OnDisconnectedAsync(Exception exception)
        {
            // LogonType is set to DISCONNECT before the cleanup process is created, so that
            // process runs against a context marked as disconnected.
            var sessionID = (string)this.Context.Items["Session"];
            var lockedSettings = (LockedSettings)this.Context.Items["Cache"];
            IContext ctx = ContextManager.Context(sessionID, lockedSettings);
            ctx.LogonType = LogonType.DISCONNECT;
            var cleanupProc = new CleanupLockedSettingsProc(ctx);
            cleanupProc.BeginProcess(null);

            return Task.CompletedTask;
        }
    }
}
