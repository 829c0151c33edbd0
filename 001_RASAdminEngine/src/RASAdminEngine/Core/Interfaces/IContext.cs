/*
 * Defines the API version numbers and the context contract. The context is disposable and holds
 * state, language, logon type, logger and API version. Its five ExecuteProcess overloads each take
 * a handler, an input model and bound parameters, and identify the process in different ways.
 */
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.OutputModels;
using System;
using System.Globalization;

namespace RASAdminEngine.Core.Interfaces
{
	public enum APIVersion : uint
	{
		v4 = 4,
		v5 = 5,

		/// <summary>
		/// Current shares the value 5 with v5, and Latest is set from Current, so all three compare
		/// equal.
		/// </summary>
		Current = 5, // Modular Admin

		// the versions the front ends name
		Ignore = 0xFFFFFFFF, // an alias made whatever the module's API version
		One_0_0 = 1,
		v2_AlfaBeta = 2,
		Latest = Current,
		v20 = 20
	}

	public interface IContext : IDisposable
	{
		ContextState State { get; set; }

		Language Language { get; set; }
		LogonType LogonType { get; set; }

		ILoggingHandler VerboseLogger { get; set; }
		APIVersion APIVersion { get; set; }

		CultureInfo GetLocale();
		EventBus GetEventBus();

		object ExecuteProcess(IProcessInfo info, IProcessHandler handle, IInputModel query, BoundParams parameterBinding);
		object ExecuteProcess(String socketCmd, IProcessHandler cb, IInputModel query, BoundParams parameterBinding);
		object ExecuteProcess(Type processType, IProcessHandler handler, IInputModel query,	BoundParams parameterBinding);
		/// <summary>
		/// Takes the same arguments as the previous overload, with the handler and the process type
		/// in swapped order.
		/// </summary>
		object ExecuteProcess(IProcessHandler handler, Type processType, IInputModel query,	BoundParams parameterBinding);
		object ExecuteProcess(IProcess process, IProcessHandler handler, IInputModel inputModel, BoundParams parameterBinding);
		void GetSession(out IRemoteSettings session);
		string GetAuthToken();

		Guid GetContextId();
		bool IsOnline();
		bool IsLocalAuth();
		bool IsAuthenticated();
		void RefreshTimeout(double? seconds=null);
		bool Disconnect();
	}
}
