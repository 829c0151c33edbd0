/*
 * Runs the apply command: it asks the current session to apply settings, then watches event-bus
 * notifications to decide when the apply has finished. The constructor subscribes two handlers
 * that only queue incoming notifications. BeginProcess drains those queues, first CRASNotif
 * messages and then, when FullSync is set, per-site sync results. Each wait has a 180-second
 * limit, and running out of notifications ends in a timeout exception. Notifications for the
 * command are switched off in a finally block, and Dispose releases both queues.
 */
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using System;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core;
using System.Collections.Concurrent;

namespace RASAdminEngine.Processes.CmdsProc
{
    public class InvokeApplyProcModel : BaseInputModel
    {
        [Parameter]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter FullSync { get; set; }
    }

    [SignalRCommand("Invoke", "Apply", typeof(InvokeApplyProc), typeof(InvokeApplyProcModel), APIVersion.v5)]
    public class InvokeApplyProc : BaseProcess<InvokeApplyProcModel>, IDisposable
    {
        /// <summary>
        /// OnCRASNotif fills this queue and BeginProcess reads it; the blocking collection lets the
        /// reader wait for new items.
        /// </summary>
        readonly BlockingCollection<CRASNotif> notifications;
        readonly BlockingCollection<SyncedAllSiteBrokerNotif> syncAllSiteBrokerNotifs;

        public InvokeApplyProc(Core.Context context) : base(context)
        {
            if (context == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            notifications = new BlockingCollection<CRASNotif>();
            syncAllSiteBrokerNotifs = new BlockingCollection<SyncedAllSiteBrokerNotif>();
            context.EventBus.Subscribe<CRASNotif>(OnCRASNotif);
            context.EventBus.Subscribe<SyncedAllSiteBrokerNotif>(OnSyncedAllSiteBrokerNotis);
        }

        private void OnSyncedAllSiteBrokerNotis(SyncedAllSiteBrokerNotif notification)
        {
            syncAllSiteBrokerNotifs.TryAdd(notification);
        }

        private void OnCRASNotif(CRASNotif notification)
        {
            notifications.TryAdd(notification);
        }

        protected override object BeginProcess()
        {
            try
            {
                string appSettingsOperation = "";
                // appSettingsOperation comes back by ref and goes into the error message when the
                // returned state is not a success.
                uint retState = CurrentSession.ApplySettings(ref appSettingsOperation, InputModel.FullSync);

                if (!CurrentSession.IsSuccess(retState))
                    throw new RASOperationExceptionWithParams((ErrorCode)retState, ResourceName.IDS_FAILED_TO_APPLY_SETTINGS, appSettingsOperation);

                // 180000 ms is 180 seconds. The limit applies to each TryTake on its own, so every
                // notification received starts a new wait.
                TimeSpan waitForNotifTimeOut = TimeSpan.FromMilliseconds(180000);
                CRASNotif notif = null;

                // Listen for notifications until the timeout expires. 
                while (notifications.TryTake(out notif, waitForNotifTimeOut))
                {
                    // Every notification's message is logged. Ids other than 12 and 13 keep the
                    // loop waiting for the next one.
                    CurrentSession.Log(notif.message, Core.LogLevel.Verbose);

                    // Based on the msgId return the appropriate status of Apply/Add operation.
                    if (notif.msgId == 12)
                    {
                        // For msgId 12, a plain apply ends here. A FullSync apply breaks out to
                        // wait for the site brokers instead.
                        if (!InputModel.FullSync)
                            return null;
                        else
                            break;
                    }

                    if (notif.msgId == 13)
                    {
                        return null;
                    }
                }

                SyncedAllSiteBrokerNotif siteNotify = null;
                // This loop runs whenever FullSync is set, even after the first loop timed out.
                // Without FullSync, the code falls straight through to the timeout exception.
                while (InputModel.FullSync && syncAllSiteBrokerNotifs.TryTake(out siteNotify, waitForNotifTimeOut))
                {
                    switch (siteNotify.ErrorCode)
                    {
                        // A superseded result is only logged, and the loop goes on waiting for
                        // another site notification.
                        case ErrorCode.RemoteSett_SettingsSuperseded:
                            CurrentSession.Log($"Settings (version - '{siteNotify.SettingsVersion}') superseded with a recent apply (version - '{siteNotify.SettingsSuperseded}').", Core.LogLevel.Verbose);
                            break;
                        case ErrorCode.RemoteSett_Success:
                            CurrentSession.Log("Apply successful. Settings are synced on all Connection Brokers.", Core.LogLevel.Verbose);
                            return null;
                        // Any other error code is logged, and the command then returns without
                        // throwing.
                        default:
                            CurrentSession.Log("Failed to wait for all sites to sync.", Core.LogLevel.Verbose);
                            return null;
                    }
                }

                // Reached when a wait ran out of time: the first loop for a plain apply, or the
                // second loop for FullSync.
                throw new RASOperationException(ErrorCode.AdminEngine_OperationTimeout, ResourceName.IDS_FAILED_TO_APPLY_SETTINGS_TIMEOUT);
            }
            finally
            {
                // Runs on every exit, including an exception thrown after ApplySettings fails.
                Core.NativeMethods.RemoteSettDll.DisableNotifForCurrCmdLet();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (notifications != null)
                    notifications.Dispose();

                if (syncAllSiteBrokerNotifs != null)
                    syncAllSiteBrokerNotifs.Dispose();
            }
        }
    }
}
