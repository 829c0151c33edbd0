/*
 * Describes a session-bound context that runs processes, reports its identity and token, and
 * controls its own lifetime. Each ExecuteProcess overload receives a handler, an input model and
 * the list of bound parameter names. The overloads differ only in how the process is chosen: by an
 * IProcessInfo, by a socket command string, by a runtime Type, or by a type argument that must
 * implement IProcess.
 */
using System;
using System.Collections.Generic;

namespace RASAdminEngine.Core.Interface
{
    public interface IContext
    {
        ContextState State { get; set; }
        
        EventBus GetEventBus();
        object ExecuteProcess(IProcessInfo info, IProcessHandler handle, IInputModel query, List<string> parameterBinding);
        object ExecuteProcess(string socketCmd, IProcessHandler cb, IInputModel query, List<string> parameterBinding);
        object ExecuteProcess(Type processType, IProcessHandler handler, IInputModel query, List<string> parameterBinding);
        object ExecuteProcess<TProcess>(IProcessHandler handler, IInputModel query, List<string> parameterBinding)
                where TProcess : IProcess;
        void GetSession(out IRemoteSettings session);
        String GetAuthToken();
        Guid GetContextId();
        LogonType LogonType { get; set; }
        Boolean IsOnline();

        /// <summary>
        /// A null argument is allowed, since seconds is nullable with a default of null.
        /// </summary>
        void RefreshTimeout(Double? seconds = null);

        Boolean Disconnect();
    }
}
