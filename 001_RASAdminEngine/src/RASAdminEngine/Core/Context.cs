/*
 * Keeps per-connection admin contexts and runs admin processes against them. Each Context wraps a
 * remote-settings session, a random auth token that serves as its registry key, an event bus, and
 * a lock taken around every process run. The ExecuteProcess overloads narrow a name, process info
 * or type down to one new process instance, then lock, validate bound input, run it and localize
 * RAS exceptions. ContextManager keeps contexts in a static dictionary keyed by auth token,
 * returns existing ones after refreshing their idle timer, and otherwise creates new ones under
 * the current policy. When the one-shot timer fires, OnSessionTimeout either warns and re-arms for
 * the disconnect delay, or disconnects, notifies and removes the context.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Processes.AdminAccountProc;
using RASAdminEngine.Processes.SessionProc;

namespace RASAdminEngine.Core
{
    public class Context : IDisposable, IContext
    {
        /// <summary>
        /// Static, so it is resolved once from ProcessEngine on first use of the class and shared
        /// by every context.
        /// </summary>
        private static readonly ILocalizationService localizationService = ProcessEngine.GetService<ILocalizationService>();
        private readonly Guid ContextId;
        internal ContextPolicy Policy;
        /// <summary>
        /// Taken by every ExecuteProcess call, in write mode when the process asks for it and in
        /// read mode otherwise.
        /// </summary>
        internal ContextLock ContextRWLock;
        /// <summary>
        /// Created only when a policy is given, as a one-shot timer (infinite period) that
        /// RefreshTimeout re-arms.
        /// </summary>
        internal Timer ExpireTimer;

        public EventBus EventBus { get; set; }
        public OutputModels.Language Language { get; set; } = OutputModels.Language.English;
        public IRemoteSettings Session { get; internal set; }

        public string authToken { get; internal set; }

        public ILoggingHandler VerboseLogger { get; set; }

        public ProcessFactory ProcFactory { get; set; }

        public string ConnectionId { get; set; }

        public LogonType LogonType { get; set; }

        public APIVersion APIVersion { get; set; }

        public ContextState State { get; set; } = ContextState.Disconnected;

        public Context(IRemoteSettings session)
        {
            this.Session = session;
            EventBus = new EventBus();
            this.ConnectionId = null;
            ContextId = Guid.NewGuid();
            // This token is the key ContextManager uses in Contexts, so AddContext and
            // RemoveContext locate the context by it.
            authToken = Encryption.GenerateRandomString512();
            ProcFactory = new ProcessFactory();
            ContextRWLock = new ContextLock();
            LogonType = LogonType.PowerShell;
        }

        internal Context() : this(new CRemoteSettings())
        {

        }

        internal Context(ContextPolicy policy, LockedSettings lockedSettings) : this(new CRemoteSettings(lockedSettings))
        {
            if (policy != null)
            {
                this.Policy = policy;
                // The due time is now plus Expire minus now, which is effectively Expire: with a
                // 30-minute Expire the callback fires once after about 30 minutes, receiving this
                // context as state, which OnSessionTimeout casts to IContext.
                this.ExpireTimer = new Timer(Policy.OnSessionTimeout, this, DateTime.UtcNow.AddMinutes(Policy.Expire.TotalMinutes) - DateTime.UtcNow, Timeout.InfiniteTimeSpan);
            }
        }

        public Guid GetContextId()
        {
            return ContextId;
        }

        public bool IsOnline()
        {
            return Session.IsConnected();
        }

        public bool IsAuthenticated()
        {
            // Being authenticated is treated as the same thing as having a connected session.
            return IsOnline();
        }

        public bool IsLocalAuth()
        {
            return Session.GetIsLocalAuthenticated();
        }

        public string GetAuthToken()
        {
            return authToken;
        }

        public object ExecuteProcess(string socketCmd, IProcessHandler cb, IInputModel query, BoundParams parameterBinding)
        {
            // A null lookup result is rejected by the next overload with RASOperationException.
            IProcessInfo info = ProcessEngine.GetProcessByName(socketCmd);
            return ExecuteProcess(info, cb, query, parameterBinding);
        }
        
        public object ExecuteProcess(IProcessInfo info, IProcessHandler handle, IInputModel query, BoundParams parameterBinding)
        {
            if (info == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE); 

            return ExecuteProcess(info.GetProcessType(), handle, query, parameterBinding);
        }

        public object ExecuteProcess(Type processType, IProcessHandler handler, IInputModel query, BoundParams parameterBinding)
        {
            // A fresh process instance is built for each call, bound to this context.
            IProcess process = this.CreateProcess(processType);

            return ExecuteProcess(process, handler, query, parameterBinding);
        }

        public object ExecuteProcess(IProcess process, IProcessHandler handler, IInputModel inputModel, BoundParams parameterBinding)
        {
            bool returnOK = true;
            try
            {
                // get write locK
                bool bWriteLock = (process as IWriteLock)?.RequireWriteLock() ?? false;
                // Acquired inside the try, so the finally block's release runs even when
                // validation or the process throws; it checks which mode is held before exiting.
                this.AcquireCmdletLock(bWriteLock);

                // Validation runs only when both a binding and an input model are supplied; the
                // process must then implement IValidateInput, or the cast throws
                // InvalidCastException, which the general catch rethrows unchanged.
                if (parameterBinding != null && inputModel != null)
                {
                    inputModel.SetBoundParameters(parameterBinding);

                    //validate user input for query
                    ((IValidateInput)process).ValidateInput(inputModel, parameterBinding);
                }

                process.SetProcessHandler(handler);
                // Even though the result is returned here, the finally block still runs, releasing
                // the lock and, on success, calling PostExecuteProcess.
                return process.BeginProcess(inputModel);
            }
            catch (RASException re)
            {
                // mark return value
                returnOK = false;

                // perform the localization before throw
                throw localizationService.LocalizeException(re, this.Language, this.VerboseLogger);
            }
            catch (Exception)
            {
                // mark return value
                returnOK = false;

                // do not change anything, just rethrow..
                throw;
            }
            finally
            {
                // The lock is released before PostExecuteProcess, so post-execution work runs
                // without holding the context lock and is skipped entirely when anything threw.
                this.ReleaseCurrCmdLet();

                if (returnOK) process.PostExecuteProcess();
            }
        }

        public object ExecuteProcess(IProcessHandler handler, Type processType, IInputModel query, BoundParams parameterBinding)
        {
            // Same as the type-first overload with the handler and type arguments in the other
            // order.
            return this.ExecuteProcess(processType, handler: handler, query, parameterBinding);
        }

        /// <summary>
        /// Virtual, so a derived context can change how processes are instantiated.
        /// </summary>
        internal virtual IProcess CreateProcess(Type type)
        {
            return ProcFactory.CreateProcess(type, this);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes only the lock and timer; the session is left alone and the context is not
        /// removed from ContextManager here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ContextRWLock?.Dispose();
                ExpireTimer?.Dispose();
            }
        }

        #region Read/Write lock
        internal void AcquireCmdletLock(bool bWriteLock)
        {
            if (bWriteLock)
            {
                this.ContextRWLock.EnterWriteLock();
            }
            else
            {
                this.ContextRWLock.EnterReadLock();
            }
        }

        /// <summary>
        /// Write mode is checked first; at most one lock is released per call, matching the single
        /// AcquireCmdletLock per ExecuteProcess.
        /// </summary>
        public void ReleaseCurrCmdLet()
        {
            if (this.ContextRWLock.IsWriteLockHeld())
            {
                this.ContextRWLock.ExitWriteLock();
            }
            else if (this.ContextRWLock.IsReadLockHeld())
            {
                this.ContextRWLock.ExitReadLock();
            }
        }
        #endregion

        public void ClearLogger()
        {
            // Clears the native wrapper's logger; VerboseLogger on this context is left as is.
            NativeMethods.RemoteSettDll.Logger = null;
        }

        public void GetSession(out IRemoteSettings session)
        {
            session = this.Session;
        }

        /// <summary>
        /// Catches everything and prints the message in yellow to the console, because an unhandled
        /// exception on a plain thread would end the whole process.
        /// </summary>
        private static void SafeThreadCaller(Action method)
        {
            try
            {
                method?.Invoke();
            }
            catch (Exception ex)
            {
                Console.ForegroundColor = ConsoleColor.Yellow;
                Console.WriteLine(ex.Message);
                Console.ResetColor();
            }
        }

        /// <summary>
        /// Handles a logoff on a new, already started thread and returns it so the caller can join
        /// it; uint.MaxValue stands for an unknown administrator.
        /// </summary>
        internal Thread OnLogoffNotification(uint id, string message)
        {
            ThreadStart threadDelegate = () =>
            {
                Events.SessionLoggedOffNotif notification = null;
                // With id 5 and an empty message, account 5 is looked up to name who logged the
                // session off; with a non-empty message, or id uint.MaxValue, the notification is
                // built straight from id and message with its default event type.
                if (string.IsNullOrEmpty(message) && id != uint.MaxValue)
                {
                    // check whether the admin account is removed and also fileter the default Admin account
                    GetAdminAccountProcModel model = new GetAdminAccountProcModel
                    {
                        Id = id
                    };
                    model.SetParameterSetName("Id");

                    try
                    {
                        // Runs under this context's lock like any other process; any failure,
                        // including a missing account or a failed cast, falls to the catch below
                        // and yields the unknown-administrator notification.
                        OutputModels.AdminAccount acc = (OutputModels.AdminAccount)this.ExecuteProcess(null, typeof(GetAdminAccountProc), model, null);
                        message = "Your session was logged off by: " + acc.Name;

                        Events.SessionLoggedOffNotif notif = new Events.SessionLoggedOffNotif(acc.Id, message)
                        {
                            EventType = PSNotifType.LogoffNotif
                        };
                        notification = notif;
                    }
                    catch (Exception)
                    {
                        message = "Your session was logged of by unknown administrator";
                        Events.SessionLoggedOffNotif notif = new Events.SessionLoggedOffNotif(uint.MaxValue, message)
                        {
                            EventType = PSNotifType.LogoffNotif
                        };
                        notification = notif;
                    }
                }
                else
                {
                    notification = new Events.SessionLoggedOffNotif(id, message);
                }

                try
                {
                    // The session is removed before publishing; if removal throws, nothing is
                    // published and the exception ends up in SafeThreadCaller.
                    this.ExecuteProcess(null, typeof(RemoveSessionProc), null, null);
                    this.EventBus.Publish(notification);
                }
                catch (Exception)
                {
                    throw;
                }
            };
            Thread thrd = new Thread(new ThreadStart(() => SafeThreadCaller(() => threadDelegate.Invoke())));
            thrd.Start();
            
            return thrd;
        }

        public EventBus GetEventBus()
        {
            return EventBus;
        }

        public bool Disconnect()
        {
            // The native disconnect returns a code; 0, 222 and 223 count as success, anything else
            // leaves State unchanged and returns false.
            uint lastError = this.Session.Disconnect(true);
            switch (lastError)
            {
                case 0:
                case 222:
                case 223:
                    State = ContextState.Disconnected;
                    this.LogDisconnect("successfully disconnected");
                    return true;
            }

            this.LogDisconnect("disconnection FAILED");
            return false;
        }

        /// <summary>
        /// Used to log disconnect() on the native logging API
        /// </summary>
        private void LogDisconnect(string customLog)
        {
            var tmp = $"Disconnect: Context {GetContextId()} {customLog}.";
            // Logged at level 0 with the flag value marked inline.
            NativeMethods.Sett_NativeLog(0, 268435457 /* DEFAULT W/EVENTLOG */, tmp);
        }

        /// <summary>
        /// Called with no argument it re-arms for the policy's Expire (30 minutes gives 1800
        /// seconds); OnSessionTimeout passes the disconnect delay instead. Without a policy the
        /// timer is null and the null-conditional call skips evaluating seconds.Value.
        /// </summary>
        public void RefreshTimeout(double? seconds = null)
        {
            // No timeout interval was set?
            if (seconds == null && Policy != null)
            {
                seconds = (DateTime.UtcNow.AddMinutes(Policy.Expire.TotalMinutes) - DateTime.UtcNow).TotalSeconds;
            }

            ExpireTimer?.Change(TimeSpan.FromSeconds(seconds.Value), Timeout.InfiniteTimeSpan);
        }

        public System.Globalization.CultureInfo GetLocale()
        {
            return LanguageToCultureInfoConverter.ConvertLanguageToCultureInfo(Language);
        }
    }

    /// <summary>
    /// Expire is the idle time before the first timeout; DisconnectDelay is the grace period after
    /// the warning, and zero means disconnect on the first timeout.
    /// </summary>
    public class ContextPolicy
    {
        public TimeSpan Expire { get; set; }
        public TimeSpan DisconnectDelay { get; set; }
        public ContextPolicy() { }
        public TimerCallback OnSessionTimeout { get; set; }
    }

    public static class ContextManager
    {
        /// <summary>
        /// Keyed by each context's auth token.
        /// </summary>
        internal static ConcurrentDictionary<string, IContext> Contexts { get; }

        /// <summary>
        /// Static and shared: it applies to contexts created after it is set and is re-read on
        /// every timeout.
        /// </summary>
        private static ContextPolicy ContextPolicy;

        /// <summary>
        /// Makes multi-step operations such as check-then-read in Context atomic with removals,
        /// which the concurrent dictionary alone does not.
        /// </summary>
        private static object m_lockContexts = new object();

        static ContextManager()
        {
            Contexts = new ConcurrentDictionary<string, IContext>();
        }

        public static void SetContextCreationPolicy(ContextPolicy policy)
        {
            ContextPolicy = policy;
        }

        public static void DisconnectAllContexts()
        {
            lock (m_lockContexts)
            {
                foreach (KeyValuePair<string, IContext> context in Contexts)
                {
                    IContext ctx = context.Value;
                    // The result is ignored; contexts stay registered whether or not they
                    // disconnected.
                    bool disconnected = ctx.Disconnect();
                }
            }
        }

        public static void OnSessionTimeout(object pObj)
        {
            if (pObj == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            IContext ctx = pObj as IContext;
            if (ctx == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            if (ContextPolicy == null)
                return;

            string message;
            // Two-phase expiry: with Expire 30 minutes and DisconnectDelay 5 minutes, the first
            // firing warns, marks Disconnecting and re-arms for 300 seconds; the second sees
            // Disconnecting and logs off at about 35 minutes. A Context(apiKey) call in between
            // resets State and restarts the cycle.
            if (ContextPolicy.DisconnectDelay == TimeSpan.Zero || ctx.State == ContextState.Disconnecting)
            {
                bool disco = ctx.Disconnect();
                message = "Session was logged off due to idling for too long.";

                using (Events.SessionLoggedOffNotif evt = new Events.SessionLoggedOffNotif(0, message)
                {
                    EventType = PSNotifType.SessionExpired
                })
                {
                    ctx.GetEventBus()?.Publish(evt);
                }
                // Removal also disposes the context, which disposes its timer.
                RemoveContext(ctx);
            }
            else
            {
                // Uses the Minutes component, so a 90-second delay is shown as 1min.
                message = $"Session will be logged off in {ContextPolicy.DisconnectDelay.Minutes}min";
                using (Events.IdleWarningEvent evt = new Events.IdleWarningEvent(message))
                {
                    ctx.GetEventBus()?.Publish(evt);
                }
                ctx.State = ContextState.Disconnecting;
                ctx.RefreshTimeout(ContextPolicy.DisconnectDelay.TotalSeconds);
            }

            var tmp = $"{message} ({ctx.GetContextId()}).";
            NativeMethods.Sett_NativeLog(4 /* DEBUG_LEVEL */, 268435457 /* DEFAULT W/EVENTLOG */, tmp);
        }

        public static bool AddContext(IContext context)
        {
            if (context == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            lock (m_lockContexts)
            {
                // Returns false without replacing anything when a context with the same token is
                // already registered.
                if (Contexts.TryAdd(context.GetAuthToken(), context)) return true;
            }

            return false;
        }

        /// <summary>
        /// Takes no lock; meant for callers that already hold m_lockContexts.
        /// </summary>
        public static bool ContextExists_Unsafe(string key)
        {
            if (string.IsNullOrEmpty(key))
                return false;

            return Contexts.ContainsKey(key);
        }

        public static bool ContextExists(string key)
        {
            lock (m_lockContexts)
            {
                return ContextExists_Unsafe(key);
            }
        }

        public static void RemoveContext(IContext context)
        {
            if (context == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            RemoveContext(context.GetAuthToken());
        }

        public static void RemoveContext(string key)
        {
            lock (m_lockContexts)
            {
                // A missing key is a no-op; a removed context is disposed while still under the
                // lock.
                if (Contexts.TryRemove(key, out IContext curr) && curr != null)
                {
                    curr.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets a new or existing context.
        /// </summary>
        /// <param name="apiKey"></param>
        /// <returns></returns>
        public static IContext Context(string apiKey, LockedSettings lockedSettings = null)
        {
            lock (m_lockContexts)
            {
                // An existing context gets its timer re-armed and its State resynced from the live
                // connection, which also clears Disconnecting and so cancels a pending logoff.
                if (ContextExists_Unsafe(apiKey))
                {
                    IContext contextEntry = Contexts[apiKey];

                    // Refresh Timeout
                    contextEntry.RefreshTimeout();

                    // Refresh state if needed
                    contextEntry.State = contextEntry.IsOnline() ? ContextState.Connected : ContextState.Disconnected;

                    return contextEntry;
                }
            }

            // this call may throw
            return CreateContext(lockedSettings);
        }

        public static Context CreateContext(LockedSettings lockedSettings)
        {
            // With no policy set, the context gets no expiry timer.
            Context newContext = new Context(ContextPolicy, lockedSettings);
            newContext.State = ContextState.Disconnected;
            return newContext;
        }
    }

    public class RASUri
    {
        private Uri m_Uri;

        public RASUri(string uriString) => m_Uri = new Uri(uriString);

        public RASUri()
        { }

        /// <summary>
        /// When saving, the current absolute URI (or empty) is written; when loading, a non-empty
        /// result replaces m_Uri and an empty one leaves it as it was.
        /// </summary>
        internal void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode, string name)
        {
            string urlString = string.Empty;
            if (!bLoad)
                urlString = m_Uri?.AbsoluteUri ?? string.Empty;
            urlString = OutputModels.RASSerialize.Property(urlString, bLoad, ref parentNode, name, true);
            if (bLoad & !string.IsNullOrEmpty(urlString))
                m_Uri = new Uri(urlString);
        }

        public static implicit operator string(RASUri uriString)
        {
            // A null wrapper or one with no Uri converts to an empty string.
            return uriString?.m_Uri != null ? uriString.m_Uri.AbsoluteUri : string.Empty;
        }
    }
}
