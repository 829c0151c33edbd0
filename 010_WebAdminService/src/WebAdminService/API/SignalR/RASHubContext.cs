/*
 * Handles one SignalR request from a connected admin client: it finds the engine context from the
 * session token stored on the connection, runs the named process and sends the result or a
 * localized error back as a "ProcessResponse" message. Uploaded files are decoded into a
 * per-connection temp folder and their paths added to the request parameters before the input
 * model is built; a RASFiles result is read back as base64 and its temp copies removed. After
 * logon, OnAuthenticatedCallback stores the session token and a GUID event channel on the
 * connection items and subscribes a listener to the engine's event bus. Per-connection state lives
 * in CallerContext.Items under "Session", "SessionFolder", "Cache", the channel key and the
 * handler id.
 */
using Microsoft.AspNetCore.SignalR;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Events;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.AdminRuntimeProc;
using RASAdminEngine.Processes.SessionProc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Reflection;
using System.Threading.Tasks;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.API.REST.Core.Services;
using Utility = WebAdminService.API.REST.Core;
using WebAdminService.API.SignalR.Core;
using WebAdminService.Helpers;
using WebAdminService.Middleware;

namespace WebAdminService.API.SignalR
{
    /// <summary>
    /// RAS Hub Context, responsible for managing and processing client requests
    /// </summary>
    internal class RASHubContext : IProcessHandler, ITypeAugmenterManager
    {
        /// <summary>
        /// Key in CallerContext.Items for the GUID event channel that ExecuteProcess passes to
        /// subscription models.
        /// </summary>
        private const string ADMINRT_EVENT_CHANNEL_NAME_KEY = "AdminRTEventChannelName";

        private readonly HubCallerContext CallerContext;
        private readonly IHubContext<ProcessHub> HubContext;
        private readonly HubRequestPacket Request;
        private readonly ILocalizationService LocalizationService;
        private readonly IFileManager FileManager;

        /// <summary>
        /// Temp files written for this request; DeleteTempFiles removes them and empties the list.
        /// </summary>
        private readonly List<string> FilePaths;
        private DirectoryInfo DirectoryInfo;

        /// <summary>
        /// Initializes the engine once for the type, before any instance calls ProcessEngine.
        /// </summary>
        static RASHubContext()
        {
            ProcessEngine.Initialize(null);
        }

        /// <summary>
        /// Client caller instance
        /// </summary>
        private IClientProxy Caller => HubContext.Clients.Client(Request.ConnectionId);

        /// <summary>
        /// Set by ProcessRequestAsync; this is the task that actually runs the request, since that
        /// method returns an already completed task.
        /// </summary>
        public Task ProcessTask { get; private set; }

        /// <summary>
        /// RAS Hub Context, handles client requests and passes the requests to the admin engine
        /// </summary>
        /// <param name="callerContext">Caller context</param>
        /// <param name="request">Packet transfer between the client and the hub</param>
        internal RASHubContext(
            HubCallerContext callerContext,
            IHubContext<ProcessHub> hubContext,
            HubRequestPacket request,
            ILocalizationService localizationService)
        {
            CallerContext = callerContext;
            HubContext = hubContext;
            Request = request;
            LocalizationService = localizationService;
            FileManager = new FileManager();
            FilePaths = new List<string>();
        }

        public void OnAuthenticatedCallback(IContext peContext)
        {
            // Runs once per connection: when a session token is already stored, no new channel or
            // subscriptions are created.
            if (CallerContext.Items.ContainsKey("Session") && CallerContext.Items["Session"] != null)
                return;

            var channelName = CreateChannelName();

            CallerContext.Items.Add(ADMINRT_EVENT_CHANNEL_NAME_KEY, channelName);

            // The listener forwards engine notifications to this connection and also becomes the
            // context's verbose logger.
            var instance = new ClientNotificationListener(Caller, CallerContext, channelName);

            peContext.GetEventBus().Subscribe<CRASNotif>(instance.OnRASNotif);
            peContext.GetEventBus().Subscribe<SessionLoggedOffNotif>(instance.OnLoggedOut);

            peContext.GetEventBus().Subscribe<IdleWarningEvent>(instance.OnLoggingOff);
            peContext.GetEventBus().Subscribe<UpdateObjNotif>(instance.OnUpdateObjNotif);
            peContext.GetEventBus().Subscribe<AdminRuntimeEvent>(instance.OnAdminRuntimeEvent);

            // ProcessRequestAsync reads this token back to find the engine context for later
            // requests.
            CallerContext.Items.Add("Session", peContext.GetAuthToken());

            // Called for its side effect of creating the "SessionFolder" entry, so all requests on
            // this connection upload into one folder.
            GetSessionFolderKey();

            peContext.LogonType = LogonType.SDK1027;
            peContext.VerboseLogger = instance;
        }

        private string CreateChannelName()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Determines whether or not this is a localhost connection
        /// </summary>
        /// <returns>The result of the test</returns>
        public bool IsLocalhostConnection()
        {
            return Helpers.IPAddress.IsLocalhostConnection(CallerContext.GetHttpContext().Connection);
        }

        internal virtual IProcessInfo GetProcessByName(string processName)
        {
            return ProcessEngine.GetProcessByName(processName);
        }

        internal virtual APIVersion GetProcessVersion(string processName)
        {
            return ProcessEngine.GetProcessVersion(Request.ProcessName);
        }

        internal virtual object ExecuteProcess(IContext context)
        {
            var processInfo = GetProcessByName(Request.ProcessName);

            // Files are decoded only for authenticated contexts and before the model is built,
            // because ProcessRequestFiles adds the temp paths to Request.Parameters, which
            // GetSignalRInputModel then deserializes.
            if (context.IsAuthenticated())
                ProcessRequestFiles();

            context.APIVersion = GetProcessVersion(Request.ProcessName);
            var model = Request.GetSignalRInputModel(processInfo);
            // The channel name is null before authentication; only subscription models use it.
            model.SetChannelName(GetChannelName());

            return context.ExecuteProcess(processInfo, this, model.Object, model.Object?.GetBoundParameters());
        }

        private string GetChannelName()
        {
            if (!CallerContext.Items.ContainsKey(ADMINRT_EVENT_CHANNEL_NAME_KEY))
            {
                return null;
            }
            return (string)CallerContext.Items[ADMINRT_EVENT_CHANNEL_NAME_KEY];
        }

        /// <summary>
        /// Processes the input of the file types characteristic to this process
        /// </summary>
        private void ProcessRequestFiles()
        {
            if (Request == null || Request.Files == null)
                return;

            DirectoryInfo = FileManager.CreateTempDirectory("RASWebConsole");

            foreach (var file in Request.Files)
            {
                if (file.Parameter == null)
                    throw new RASException(ErrorCode.ERR_SIGNALR_INVALID_PARAMETERS, ResourceName.__API_ERRORS__, Array.Empty<object>());

                var process = GetProcessByName(Request.ProcessName);
                // The model is rebuilt from the current Parameters on each pass just to find the
                // property named by file.Parameter.
                var requestModel = Request.GetSignalRInputModel(process).Object;

                // The lookup ignores case, so a parameter of "configfile" matches a property
                // ConfigFile.
                var propertyInfo = requestModel?.GetType()?.GetProperty(file.Parameter, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
                var filePathAttribute = propertyInfo?.GetCustomAttribute<FilePathAttribute>();
                if (filePathAttribute == null)
                    throw new RASException(ErrorCode.ERR_SIGNALR_FILEPATH_ATTRIBUTE_MISSING, ResourceName.__API_ERRORS__, Array.Empty<object>());

                filePathAttribute.Validate(file.Name);

                var directoryPath = $"RASWebConsole\\{GetSessionFolderKey()}";
                FileManager.CreateTempDirectory(directoryPath);

                // Path.GetFileName keeps only the last segment of the client's name, so
                // "a\b\c.zip" is stored as "c.zip" in the session folder.
                var fileName = Path.GetFileName(file.Name);
                var tempFile = FileManager.CreateTempFile($"{directoryPath}\\{fileName}");
                // With empty data the file just created is deleted again, yet its path is still
                // recorded and bound below.
                if (string.IsNullOrEmpty(file.Data))
                {
                    FileManager.Delete(tempFile);
                    //For Service accounts file upload will support empty zip files.
                }
                else
                {
                    var conversionBuffer = Convert.FromBase64String(file.Data);
                    File.WriteAllBytes(tempFile, conversionBuffer);
                }
                FilePaths.Add(tempFile);
                // JObject.Add throws when the key already exists, so a file's parameter name must
                // not also be sent in params.
                Request.Parameters.Add(file.Parameter, tempFile);
            }
        }

        private string GetSessionFolderKey()
        {
            // Created on first use and reused, so every request on the connection shares one
            // upload folder.
            if (!CallerContext.Items.ContainsKey("SessionFolder"))
                CallerContext.Items.Add("SessionFolder", Guid.NewGuid().ToString());

            return (string)CallerContext.Items["SessionFolder"];
        }

        /// <summary>
        /// Processes the output of the file types characteristic to this process
        /// </summary>
        private static FileDetails[] ProcessResponseFiles(object result)
        {
            // Only a result whose exact type is RASFiles is treated as file output; any other
            // result goes out as data with no files.
            if (result != null && result.GetType() == typeof(RASAdminEngine.Core.OutputModels.RASFiles))
            {
                var rasFileOutput = (RASAdminEngine.Core.OutputModels.RASFiles)result;

                var list = new List<FileDetails>();
                foreach (var filePath in rasFileOutput)
                {
                    var conversionBuffer = File.ReadAllBytes(filePath);
                    var fileDetails = new FileDetails
                    {
                        Data = Convert.ToBase64String(conversionBuffer),
                        Name = Path.GetFileName(filePath),
                    };

                    list.Add(fileDetails);
                }

                // The returned files are deleted only after all of them are read into memory.
                rasFileOutput.DeleteTempFiles();

                // An empty RASFiles yields null rather than an empty array.
                if (list.Count > 0)
                    return list.ToArray();
            }

            return null;
        }

        private void DeleteTempFiles()
        {
            foreach (var filePath in FilePaths)
                FileManager.Delete(filePath);

            FilePaths.Clear();

            // DirectoryInfo is the RASWebConsole temp directory from ProcessRequestFiles and stays
            // null when no files were uploaded.
            if (DirectoryInfo != null)
                RASAdminEngine.Core.OutputModels.RASFiles.DeleteDirectoryIfEmpty(DirectoryInfo.FullName);
        }

        internal Task ProcessRequestWithContextAndAPLock(IContext context)
        {
            context.GetSession(out IRemoteSettings remoteSettings);
            if (remoteSettings != null)
            {
                // APLocked is set from each request, so a request without apLock clears the flag
                // left by an earlier one.
                remoteSettings.APLocked = Request.IsAPLock();
                if (remoteSettings.APLocked && !remoteSettings.IsLockedSettingsNull())
                {
                    // Requests flagged apLock against the same locked settings run one at a time
                    // by locking the shared call-sequence object; the lock covers only the
                    // synchronous part of ProcessRequestWithContext, not the returned send task.
                    lock (remoteSettings.GetAPLockCallSequence())
                    {
                        return ProcessRequestWithContext(context);
                    }
                }
            }
            return ProcessRequestWithContext(context);
        }

        internal Task ProcessRequestWithContext(IContext context)
        {
            // Property names in the packet, its ErrorInfo and the result are camel-cased, so
            // HttpCode goes out as httpCode.
            var serializer = new JsonSerializer
            {
                ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver()
            };

            try
            {
                var processResult = ExecuteProcess(context);
                // Files are read before the packet is built so their base64 content travels in the
                // same message as the result.
                var filesOutput = ProcessResponseFiles(processResult);
                var response = new HubResponsePacket(Request.ProcessName, null, Request.TransactionId, processResult,
                    filesOutput);
                var jsonPacket = JObject.FromObject(response, serializer);
                return Caller.SendAsync(
                    "ProcessResponse", jsonPacket.ToString());
            }
            catch (RASException ex)
            {
                // Engine errors go to the client as an error packet carrying the same cmd and tid,
                // so the client can match it to its request and the task does not fault.
                var errorInfo = GetErrorInfo(ex, LocalizationService, context.Language);
                var response = new HubResponsePacket(Request.ProcessName, errorInfo, Request.TransactionId, null, null);
                var jsonPacket = JObject.FromObject(response, serializer);

                return Caller.SendAsync(
                    "ProcessResponse", jsonPacket.ToString());
            }
            catch (Exception)
            {
                DeleteTempFiles();
                throw;
            }
            finally
            {
                // Runs after every outcome, so this request's uploaded temp files are removed
                // whether the process succeeded or failed.
                DeleteTempFiles();
            }
        }

        internal static ErrorInfo GetErrorInfo(RASException exception, ILocalizationService localizationService, RASAdminEngine.Core.OutputModels.Language language)
        {
            var localizedException = localizationService.LocalizeException(exception, language, null);

            // HttpMessage is the HttpStatusCode name of the mapped code, so 404 gives "NotFound";
            // a code with no enum member gives its digits.
            var httpCode = ExceptionHandler.GetStatusCode(localizedException.ErrorCode);

            return new ErrorInfo(localizedException.Message, httpCode, ((HttpStatusCode)httpCode).ToString(), localizedException.ErrorCode);
        }

        /// <summary>
        /// Processes a given request by calling through to the process engine
        /// and sends the results to the client
        /// </summary>
        /// <returns>The task generated by the callback request</returns>
        internal Task ProcessRequestAsync()
        {
            // The work runs on the thread pool and is kept in ProcessTask; the returned task
            // completes at once, so failures surface only through ProcessTask.
            ProcessTask = Task.Run(async () =>
            {
                try
                {
                    if (Request == null)
                        throw new RASOperationException(ErrorCode.ERR_SIGNALR_INVALID_PARAMETERS, ResourceName.__API_ERRORS__);

                    // The token stored by OnAuthenticatedCallback selects the engine context for
                    // this connection.
                    var apiKey = (string)CallerContext.Items["Session"];
                    var context = GetCommandContext(apiKey);
                    context.LogonType = LogonType.SDK1027;
                    await ProcessRequestWithContextAndAPLock(context).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    throw;
                }
            });

            return Task.CompletedTask;
        }

        internal virtual IContext GetCommandContext(string apiKey)
        {
            // The context is looked up by token, together with the LockedSettings kept on the
            // connection under "Cache".
            return ContextManager.Context(apiKey, (LockedSettings)CallerContext.Items["Cache"]);
        }

        #region IProcessHandler members

        APIVersion IProcessHandler.GetApiVersion()
        {
            return APIVersion.One_0_0;
        }

        public ITypeAugmenter GetTypeAugmenter()
        {
            // Each call builds a new augmenter over the type factory that the engine provides.
            var typeFactory = ProcessEngine.GetService<ITypeFactory>();
            return new DefaultTypeAugmenter(typeFactory);
        }

        #endregion

        public void OnAdminRuntimeEventHandlerCreated(uint handlerId)
        {
            // Overwrites any earlier id, so the connection keeps only the latest handler id.
            CallerContext.Items["AdminRuntimeEventHandlerId"] = handlerId;
        }
    }
}
