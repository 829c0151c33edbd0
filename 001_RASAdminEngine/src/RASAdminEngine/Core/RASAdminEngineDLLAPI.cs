/*
 * Runs the process-wide bridge to RemoteSettings.dll. A static constructor builds one
 * NativeMethods instance, and its private constructor registers notification and log callbacks
 * through Sett_Init. A static Destructor object's finalizer logs, calls Sett_Shutdown and
 * disconnects all contexts when it is collected. Native notifications enter through
 * NotifCallbackEx, which resolves the Context by session name and then publishes a notification
 * object on that context's EventBus, forwards a logoff, or writes a verbose line. Native log lines
 * go to Logger and fall back to the console.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Management.Automation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Resources;

namespace RASAdminEngine.Core
{
    public partial class NativeMethods : IDisposable
    {
        /// <summary>
        /// Passed to Sett_Init when the singleton is built, and compared by EnableDebugLogs to skip
        /// redundant native calls. Because it is static, every caller shares it.
        /// </summary>
        internal static bool m_bDebug = false;
        /// <summary>
        /// The delegates are kept in fields because native code holds only the raw function
        /// pointers. If a delegate were collected, a later callback would invoke freed code.
        /// </summary>
        internal NotifCallbackDelegate m_NotifCallback = null; // delegate to trigger events
        internal LogCallbackDelegate m_LogCallback = null; // delegate to trigger log callback
        /// <summary>
        /// Starts as a queue made by the constructor. EnableNotifForCurrCmdLet can swap in a
        /// caller's queue, and Dispose disposes whichever queue is current.
        /// </summary>
        private BlockingCollection<CRASNotif> m_RasNotifQueue;
        private static NativeMethods m_RemoteSettDll;

        /// <summary>
        /// The static field keeps this object reachable for the type's lifetime, so its finalizer
        /// runs at shutdown or unload and gives static state a teardown point.
        /// </summary>
        private static readonly Destructor Finalise = new Destructor(); //Used to finalize static fields
        private sealed class Destructor
        {
            /// <summary>
            /// The log line is written while the native library is still initialized, then
            /// Sett_Shutdown runs, then contexts are disconnected.
            /// </summary>
            ~Destructor()
            {
                //Clean up code
                Sett_NativeLog(0, 0x10000001, "Disconnecting all the contexts...");
                Sett_Shutdown();
                ContextManager.DisconnectAllContexts();
            }
        }

        /// <summary>
        /// Runs once per application domain before NativeMethods is first used, so the private
        /// constructor attempts Sett_Init once.
        /// </summary>
        static NativeMethods()
        {
            RemoteSettDll = new NativeMethods();
        }

        /// <summary>
        /// Shared instance that owns the native library callbacks
        /// </summary>
        public static NativeMethods RemoteSettDll { 
            get {
                return m_RemoteSettDll;
            }
            // Reassigning the instance neither calls Sett_Init again nor disposes the previous
            // instance.
            internal set
            {
                m_RemoteSettDll = value;
            }
        }
        /// <summary>
        /// May be null. In that case LogCallback writes to the console instead.
        /// </summary>
        public ILoggingHandler Logger { get; set; }
        /// <summary>
        /// Loads RemoteSettings.dll and sets up callback handlers from RemoteSettings.dll
        /// </summary>
        private NativeMethods()
        {
            m_RasNotifQueue = new BlockingCollection<CRASNotif>();
            m_NotifCallback = new NotifCallbackDelegate(NotifCallbackEx);
            m_LogCallback = new LogCallbackDelegate(LogCallback);
            // If Sett_Init returns false, the instance is still created and only the startup log
            // line is skipped.
            if (Sett_Init(Marshal.GetFunctionPointerForDelegate(m_NotifCallback), Marshal.GetFunctionPointerForDelegate(m_LogCallback), m_bDebug))
            {
                //Get Cmdlet assembly version and initialize log
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                string message = "PS Module started with version " + version;

                NativeMethods.Sett_NativeLog(3, 0x10000001, message);
            }
        }

        /// <summary>
        /// Internal wrapper for native notification handler - this functions senses which native notification type came
        /// in and invoke the actual managed code.
        /// </summary>
        /// <param name="peSession">Session the notification belongs to</param>
        /// <param name="type">The type of notification</param>
        /// <param name="id">ID of object in question</param>
        /// <param name="param">String parameter supporting the notification</param>
        /// <param name="strData">String data supporting the notification</param>
        internal void NotifCallbackEx(IntPtr peSession, PSNotifType type, uint id, IntPtr param, IntPtr strData)
        {
            // A zero peSession or param pointer yields null here. The context is found by the
            // session string.
            string context = Marshal.PtrToStringUni(peSession);
            string psIdParam = Marshal.PtrToStringUni(param);
            var _psContext = (Context)ContextManager.Context(context);
            switch (type)
            {
                // Both types take the same path: a notification carrying session, type, id and
                // param is published, then disposed once Publish returns.
                case PSNotifType.SyncNotif:
                case PSNotifType.SupportRequestNotif:
                        using (var rasNotif = new CRASNotif(context, type, id, psIdParam))
                        {
                            _psContext.EventBus.Publish(rasNotif);
                        }
                    break;
                case PSNotifType.UpdateObjNotif:
                    // A zero pointer means there is no payload, and an empty string is skipped
                    // likewise, so nothing is published.
                    if (strData == IntPtr.Zero) // Null pointer check for adminObj
                    {
                        break;
                    }
                    string adminObj = Marshal.PtrToStringUni(strData);

                    if (!String.IsNullOrEmpty(adminObj))
                    {
                        using (var rasNotif = new UpdateObjNotif(adminObj))
                        {
                            _psContext.EventBus.Publish(rasNotif);
                        }
                    }
                    break;
                // Logoff ignores strData. The id and param string go straight to the context.
                case PSNotifType.LogoffNotif:
                    _psContext.OnLogoffNotification(id, psIdParam);
                    break;
                case PSNotifType.SyncNotifFromAllSites:
                    if (strData == IntPtr.Zero) // Null pointer check for syncedSitesIds non-multitentant admins
                    {
                        break;
                    }
                    string syncedSitesIds = Marshal.PtrToStringUni(strData);
                    if (!String.IsNullOrEmpty(syncedSitesIds))
                    {
                        using (var rasNotif = new SyncedAllSiteBrokerNotif(syncedSitesIds))
                        {
                            _psContext.EventBus.Publish(rasNotif);
                        }
                    }
                    break;
                case PSNotifType.VerboseLog:
                    // A NullReferenceException, for instance from a null context or VerboseLogger,
                    // is caught and the message is printed instead.
                    try
                    {
                        _psContext.VerboseLogger.Log(psIdParam, LogLevel.Verbose);
                    }
                    catch (NullReferenceException)
                    {
                        Console.WriteLine(psIdParam);
                    }
                    break;
                case PSNotifType.VerifyADSettings:
                    if (strData == IntPtr.Zero) // Null pointer check for ADVerifSettings
                    {
                        break;
                    }
                    string ADVerifSettings = Marshal.PtrToStringUni(strData);
                    if (!String.IsNullOrEmpty(ADVerifSettings))
                    {
                        using (var rasNotif = new ValidateADSettingsNotif(ADVerifSettings))
                        {
                            _psContext.EventBus.Publish(rasNotif);
                        }
                    }
                    break;
                case PSNotifType.AdminRuntimeEvent:
                    if (strData == IntPtr.Zero) // Null pointer check for translatedErrMsg
                    {
                        break;
                    }
                    string translatedErrMsg = Marshal.PtrToStringUni(strData);
                    if (!String.IsNullOrEmpty(translatedErrMsg))
                    {
                        using (var rasNotif = new AdminRuntimeEvent(translatedErrMsg))
                        {
                            _psContext.EventBus.Publish(rasNotif);
                        }
                    }
                    
                    break;
            }
                      
        }
                
        internal BlockingCollection<CRASNotif> GetNotifictionQueue()
        {
            return m_RasNotifQueue;
        }
        internal void EnableNotifForCurrCmdLet(BlockingCollection<CRASNotif> notifQueue)
        { 
            m_RasNotifQueue = notifQueue;
        }
        /// <summary>
        /// TryTake removes at most one pending item without blocking. The queue itself stays
        /// assigned.
        /// </summary>
        internal void DisableNotifForCurrCmdLet()
        { 
            CRASNotif notif;
            m_RasNotifQueue.TryTake(out notif);
        }

        /// <summary>
        /// Callback handles for native logs
        /// </summary>
        /// <param name="szMsg">Log messages</param>
        /// <param name="level">Log level (informational, warning or error)</param>
        internal void LogCallback(IntPtr szMsg, LogLevel level)
        {
            string msg = Marshal.PtrToStringUni(szMsg);
            // A NullReferenceException from a null Logger sends the message to the console.
            try
            {
                Logger.Log(msg, level);
            }
            catch (NullReferenceException)
            {
                Console.WriteLine(msg);
            }   
        }
        /// <summary>
        /// Toggle log level on the native library.
        /// </summary>
        public static void EnableDebugLogs(bool enable)
        {
            // Skips the native call when the flag is unchanged, so repeated calls cost nothing.
            if (NativeMethods.m_bDebug == enable) return;

            NativeMethods.m_bDebug = enable;
            NativeMethods.Sett_EnableDebugLogs(enable);
        }

        /// <summary>
        /// Releases the notification queue
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Native shutdown is not triggered here. That happens in the Destructor finalizer.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the managed queue is released. The native library and its callbacks are left
            // registered.
            if (disposing)
            {
                if (m_RasNotifQueue != null)
                    m_RasNotifQueue.Dispose();
            }
        }
    }
}
