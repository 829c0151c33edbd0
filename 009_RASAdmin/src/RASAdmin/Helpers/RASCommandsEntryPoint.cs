/*
 * Runs a named engine process for requests that come from outside a cmdlet. ExecuteProcess gets a
 * context for the token in CurrentPSSession, resolves the process by name, lets RASRequest build
 * the input model and executes it. As the handler, it reports a fixed v20 API version and an empty
 * type augmenter.
 */
using Newtonsoft.Json.Linq;
using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Events;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using Newtonsoft.Json;

namespace RASAdmin.Helpers
{
    public class RASCommandsEntryPoint : IProcessHandler, ITypeAugmenterManager
    {
        public RASCommandsEntryPoint()
        {

        }

        public static void Initialize()
        {
			ProcessEngine.Initialize();
        }

        internal virtual IProcessInfo GetProcessByName(string processName)
        {
            return ProcessEngine.GetProcessByName(processName);
        }

        internal virtual object ExecuteProcess(RASRequest request)
        {
            String authToken = CurrentPSSession.AuthToken;
            Context context = null;
            // A RASException from context setup is printed to the console and rethrown, and the
            // logger is cleared either way before the process runs.
            try
            {
                context = (Context)ContextManager.Context(authToken);
                context.LogonType = LogonType.CoreAdmin;
                context.EventBus = CurrentPSSession.EventBus;
            }
            catch (RASException e)
            {
                Console.Write(e);
                throw;
            }
            finally
            {
                if(context != null)
                    context.ClearLogger();
            }

            // A context whose session is no longer connected is requested again with the token
            // currently stored in CurrentPSSession.
            if (context != null && !context.Session.IsConnected())
            {
                authToken = CurrentPSSession.AuthToken;
                context = (Context)ContextManager.Context(authToken);
            }

            IProcessInfo processInfo = GetProcessByName(request.ProcessName);
            var inputModel = request.GetInputModel(processInfo);

            // A process without an input model gets null for both the model and its bound
            // parameters.
            return context.ExecuteProcess(processInfo, this, inputModel, inputModel?.GetBoundParameters());
        }

        public void OnAuthenticatedCallback(IContext Context)
        {
        }

        public bool IsLocalhostConnection()
        {
            return false;
        }

        public APIVersion GetApiVersion()
        {
			return APIVersion.v20;
		}

        public ITypeAugmenter GetTypeAugmenter()
        {
            return new EmptyTypeAugmenter();
        }
    }
}
