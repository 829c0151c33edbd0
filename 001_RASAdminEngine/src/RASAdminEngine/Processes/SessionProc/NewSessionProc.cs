/*
 * Creates or reuses an authenticated admin session, then returns its connection details. With no
 * token given, an already connected context just reports its details. Otherwise the caller is
 * checked as a local administrator over a localhost link, or a RAS connection is opened. Only
 * after that does the context become Connected, get registered and reach the handler callback.
 * With a token, an existing context is looked up, must already be connected, and is passed to the
 * callback. For a RAS connect, a connected host that differs case-insensitively from the stored
 * server string is written back to configuration.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.SignalRProc;
using System;
using System.Globalization;
using System.Xml;

namespace RASAdminEngine.Processes.SessionProc
{
    [SignalRCommand("New", "Session", typeof(NewSessionProc), typeof(NewAPISessionProcModel), APIVersion.v5)]
    public class NewSessionProc : BaseProcess<NewAPISessionProcModel>
    {
        public NewSessionProc(Context context) : base(context) { }

        /// <summary>
        /// Returns true because this process is the one that moves a context into the connected
        /// state.
        /// </summary>
        internal override bool AllowOffline()
        {
            return true;
        }

        /// <summary>
        /// Local authentication is refused unless a handler exists and reports a localhost
        /// connection; the password is turned back into a plain string only to check local admin
        /// rights.
        /// </summary>
        private void ConnectWithLocalAuth()
        {
            // authenticate local user 
            if (Handler == null || !Handler.IsLocalhostConnection())
            {
                throw new RASAuthenitcationException(ResourceName.IDS_FAILED_TO_AUTHENTICATE_LOCAL_USER_CONNECTIONS);
            }

            string password = ProcessHelpers.SecureStringToString(InputModel.Password);

            if (!CurrentSession.IsUserALocalAdmin(InputModel.Username, password))
            {
                throw new RASAuthenitcationException(ResourceName.IDS_FAILED_TO_AUTHENTICATE_LOCAL_USER);
            }
        }

        private void ConnectWithRAS()
        {
            string descErr = string.Empty;

            // The host comes from the input first, then the stored server string from
            // configuration, then the local machine name.
            string host = InputModel.m_Server;
            string lastValidHostList = string.Empty;

            IWebAdminConfiguration configuration = ProcessEngine.GetService<IWebAdminConfiguration>();
            if (string.IsNullOrEmpty(host))
            {
                if (configuration != null)
                {
                    lastValidHostList = configuration.GetRASServers();
                    if (lastValidHostList != null && lastValidHostList.Length > 0)
                    {
                        // The whole stored string is used as the host value; a null or empty
                        // stored string leaves host empty so the machine-name fallback applies.
                        host = lastValidHostList;
                    }
                }

                // fall back to the local machine
                if (string.IsNullOrEmpty(host))
                {
                    host = Environment.MachineName;
                }
            }

            string password = ProcessHelpers.SecureStringToString(InputModel.Password);

            // connect with RAS
            string connectedHost = string.Empty;
            // host and connectedHost are passed by ref, so the connect call can change them;
            // connectedHost is later compared with the stored string and may replace it.
            uint result = CurrentSession.Connect(GetContext().LogonType, InputModel.Username, password,
                                                 ref host, PEContext.GetAuthToken(), InputModel.Language, ref connectedHost, ref descErr,
                                                 InputModel.Retries, InputModel.Force);
            if (!CurrentSession.IsSuccess(result))
            {
                // A nonzero result is cast to ErrorCode for the exception, with a generic message
                // when the call left descErr empty.
                string msg = string.IsNullOrEmpty(descErr) ? "Failed to create new RAS Session" : descErr;
                throw new RASAuthenitcationException((ErrorCode)result, ResourceName.IDS_ERROR_MESSAGE, msg);
            }

            // update last server
            if (string.Compare(lastValidHostList, connectedHost, true, CultureInfo.CurrentCulture) != 0)
            {
                // update server list in configuration
                if (configuration != null) configuration.SetRASServers(connectedHost);
            }

            // Reached only after a successful connect; the forced flag is recorded on the session.
            if (InputModel.Force)
            {
                CurrentSession.SetIsSessionForced(true);
            }
            CurrentSession.Log("Successfully connected with: " + host, LogLevel.Verbose);
        }

        private Session GetConnectionInfo(IContext context, bool refresh)
        {
            // For local authentication the session holds only the token and the LocalAuth flag; no
            // server data is fetched.
            Session session = new Session(context.GetAuthToken(), InputModel.LocalAuth);

            if (!InputModel.LocalAuth)
            {
                IRemoteSettings settings;
                context.GetSession(out settings);

                // get connection information
                XmlDocument xmlDoc = new XmlDocument();
                // refresh is passed straight to the server call; a failing status ends the call
                // before the document is read.
                uint retVal = settings.GetConnectionInfo(refresh, ref xmlDoc);
                if (!settings.IsSuccess(retVal))
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_FAILED_TO_GET_CONNECTION_INFO);
                }

                // A successful call that returns an empty document still counts as a failure.
                if (!xmlDoc.HasChildNodes)
                {
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_INFORMATION_WAS_NOT_OBTAINED, session.GetObjectTableDesc());
                }

                // deserialize into object
                uint dwProcessed = 0; bool pbAllProcessed = false; string desc = "";
                // desc carries the serialization error text into the thrown exception.
                if (!session.SerializeObject(settings, true, ref xmlDoc, ref dwProcessed, ref pbAllProcessed, ref desc))
                {
                    throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, desc);
                }

                settings.Log("Successfully retrieved " + session.GetObjectTableDesc() + " information.", LogLevel.Verbose);
            }

            return session;
        }

        protected override object BeginProcess()
        {
            // An empty token means a new or current connection on this process's own context, not
            // a lookup.
            if (string.IsNullOrEmpty(InputModel.AuthToken))
            {
                if (PEContext.State == ContextState.Connected)
                {
                    // already connected, return connection information
                    return GetConnectionInfo(PEContext, InputModel.Refresh);
                }
                else
                {
                    // connect to RAS
                    CurrentSession.Log("Connecting With RAS...", LogLevel.Verbose);
                    if (InputModel.LocalAuth)
                    {
                        ConnectWithLocalAuth();
                    }
                    else
                    {
                        ConnectWithRAS();
                    }
                    // Connected state, registration and the callback happen only when
                    // authentication did not throw, so a failed login leaves the context
                    // unregistered.
                    PEContext.State = ContextState.Connected;
                    ContextManager.AddContext(PEContext);
                    Handler?.OnAuthenticatedCallback(PEContext);
                    // refresh is false here because the connection was only just made.
                    return GetConnectionInfo(PEContext, false);
                }
            }
            else
            {
                IContext adminEngineContext = ContextManager.Context(InputModel.AuthToken);
                // A known token whose context is no longer connected is rejected with the same
                // generic message as a failed connect.
                if (adminEngineContext.State != ContextState.Connected)
                {
                    string msg = "Failed to create new RAS Session";
                    throw new RASAuthenitcationException(ResourceName.IDS_ERROR_MESSAGE, msg);
                }
                Handler?.OnAuthenticatedCallback(adminEngineContext);
                return GetConnectionInfo(adminEngineContext, InputModel.Refresh);
            }
        }
    }
}
