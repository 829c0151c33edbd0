/*
 * Opens and closes an admin session. NewRASSessionProcModel holds the inputs for two parameter
 * sets: Credentials (username, password, optional server, Force, Retries) and TokenAuthentication
 * (an existing AuthToken). NewRASSessionProc either connects the current context with credentials
 * and registers it with ContextManager, or takes up a context already registered under the given
 * token. A newly connected or token-found context goes to the handler's OnAuthenticatedCallback,
 * and every successful path returns a RASSession holding the token. RemoveRASSessionProc asks for
 * a write lock, disconnects if connected, and then drops the current session in PostProcess.
 */
using System.Security;
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.RASSessionProc
{
    public class NewRASSessionProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = nameof(ParameterSetEnums.Credentials))]
        [RASAdminEngine.Core.Attributes.ValidateLength(1, 255)]
        [RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
        public string Username { get; set; }

        [Parameter(Mandatory = true, Position = 1, ParameterSetName = nameof(ParameterSetEnums.Credentials))]
        [RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }

        [Parameter(Mandatory = false, Position = 2, ParameterSetName = nameof(ParameterSetEnums.Credentials))]
        [RASAdminEngine.Core.Attributes.ValidateLength(1, 255)]
        [HiddenInREST]
        public string Server { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = nameof(ParameterSetEnums.Credentials))]
        [HiddenInREST]
        public SwitchParameter Force { get; set; }

        /// <summary>
        /// Selecting this parameter alone puts the call in the TokenAuthentication set; DontShow
        /// keeps it out of PowerShell tab completion and help.
        /// </summary>
        [Parameter(Mandatory = false, DontShow = true, ParameterSetName = nameof(ParameterSetEnums.TokenAuthentication))]
        [HiddenInREST]
        public string AuthToken { get; set; }

        /// <summary>
        /// Defaults to 0 and is passed unchanged to CurrentSession.Connect.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = nameof(ParameterSetEnums.Credentials))]
        [HiddenInREST]
        public uint Retries { get; set; } = 0;

        /// <summary>
        /// Returns AllParameterSets rather than naming one set; ParameterSetRequired below returns
        /// true.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /// <summary>
        /// Adds no checks beyond the attribute validation and always returns true.
        /// </summary>
        public override bool Validate()
        {
            return true;
        }

        public override bool ParameterSetRequired()
        {
            return true;
        }
    } //End class NewRASSessionProcModel

    [SignalRCommand("New", "RASSession", typeof(NewRASSessionProc), typeof(NewRASSessionProcModel))]
    public class NewRASSessionProc : BaseProcess<NewRASSessionProcModel>
    {
        public NewRASSessionProc(Context context) : base(context)
        {
        }

        internal override bool AllowOffline()
        {
            return true;
        }

        /// <summary>
        /// When no AuthToken is given, it connects with credentials; otherwise it resumes the
        /// context registered under that token.
        /// </summary>
        protected override dynamic BeginProcess()
        {
            if (string.IsNullOrEmpty(InputModel.AuthToken))
            {
                // A context that is already Connected gets its existing token back without
                // reconnecting, re-registering or calling OnAuthenticatedCallback, so a repeated
                // call is harmless.
                if (PEContext.State != ContextState.Connected)
                {
                    CurrentSession.Log("Connecting With RAS...", LogLevel.Verbose);

                    string errMessage = string.Empty;
                    string rasServer = InputModel.Server;

                    // Server resolution order: the Server parameter, then a non-empty value from
                    // an IRASConfiguration service, then the local machine name. For example, with
                    // no Server and a service returning an empty string, rasServer becomes
                    // Environment.MachineName.
                    if (rasServer == null)
                    {
                        var rasConfigService = ProcessEngine.GetService<IRASConfiguration>();
                        if (rasConfigService != null)
                        {
                            string rasServerFromService = rasConfigService.GetRASServer();
                            if (rasServerFromService != null && rasServerFromService.Length > 0)
                            {
                                rasServer = rasServerFromService;
                            }
                        }

                        if (rasServer == null)
                        {
                            rasServer = System.Environment.MachineName;
                        }
                    }
                    // Connect takes the password as a plain string, so the SecureString is
                    // converted here.
                    string userPass = InputModel.Password.SecureStringToString();

                    // rasServer is passed by ref, so the name logged on success is whatever
                    // Connect leaves in it. errMessage is filled by Connect on failure; if it
                    // stays empty, the generic message below is used.
                    if (!CurrentSession.Connect(GetContext().LogonType, InputModel.Username, userPass, ref rasServer, PEContext.GetAuthToken(), ref errMessage, InputModel.Retries, InputModel.Force))
                    {
                        string message = string.IsNullOrEmpty(errMessage) ? "Failed to create new RAS Session" : errMessage;
                        throw new RASAuthenitcationException(message);
                    }

                    CurrentSession.Log("Successfully connected with: " + rasServer, LogLevel.Verbose);

                    // The context is marked Connected before it is registered and before the
                    // callback runs, so both see it in its final state.
                    PEContext.State = ContextState.Connected;
                    ContextManager.AddContext(PEContext);
                    Handler?.OnAuthenticatedCallback(PEContext);
                    return new RASAdminEngine.Core.OutputModels.RASSession(PEContext.GetAuthToken());
                }
                else
                {
                    return new RASAdminEngine.Core.OutputModels.RASSession(PEContext.GetAuthToken());
                }
            }
            else
            {
                var authToken = InputModel.AuthToken;
                // The token must map to a context that ContextManager already holds.
                var context = ContextManager.Context(authToken);

                // Only a context still in WaitForNew is accepted; any other state gets the same
                // generic failure as a failed credential login.
                if (context.State != ContextState.WaitForNew)
                {
                    string message = "Failed to create new RAS Session";
                    throw new RASAuthenitcationException(message);
                }

                Handler?.OnAuthenticatedCallback(context);
                return new RASAdminEngine.Core.OutputModels.RASSession(context.GetAuthToken());
            }
        }

        protected override void PostProcess()
        {

        }
    } //End class NewRASSessionProc

    [SignalRCommand("Remove", "RASSession", typeof(RemoveRASSessionProc))]
    public class RemoveRASSessionProc : BaseProcess, RASAdminEngine.Core.Interface.IWriteLock
    {
        public RemoveRASSessionProc(Context context) : base(context)
        {
        }

        /// <summary>
        /// Returns true so that this command runs under the write lock.
        /// </summary>
        public bool RequireWriteLock()
        {
            return true;
        }

        protected override dynamic BeginProcess()
        {
            // Disconnects only a connected session; PostProcess removes the current session either
            // way.
            if (CurrentSession.IsConnected())
            {
                CurrentSession.Disconnect(true);
            }
            return null;
        }

        protected override void PostProcess()
        {
            RemoveCurrentSession();
        }
    } //End class RemoveRASSessionProc
} //End namespace
