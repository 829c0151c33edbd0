/*
 * Applies pending settings and waits for the outcome, which arrives as notifications. Handlers
 * subscribed on the event bus in the constructor push incoming CRASNotif and SyncedAllSitePANotif
 * messages into blocking queues, and BeginProcess drains these queues after ApplySettings returns.
 * Without FullSync the command ends at the first settings-applied or apply-timeout message; with
 * FullSync it then waits for a site-sync result. Each wait allows 180 seconds per message, and the
 * finally block turns off notifications for the cmdlet whatever the outcome.
 */
using System;
using System.Collections.Concurrent;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.NativeMethods;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RASCmdsProc
{
    public class InvokeApplyProcModel : BaseInputModel
    {
        [Parameter]
        public SwitchParameter FullSync { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public class InvokeApplyProc : BaseProcess<InvokeApplyProcModel>, IDisposable
    {
        /// <summary>
        /// Filled by the event-bus handlers and drained in order by BeginProcess, so messages that
        /// arrive before the wait starts are still read.
        /// </summary>
        private BlockingCollection<CRASNotif> notifications;
        private BlockingCollection<SyncedAllSitePANotif> syncAllSitePANotifs;

        public InvokeApplyProc(Context context)
            : base(context)
        {
            notifications = new BlockingCollection<CRASNotif>();
            syncAllSitePANotifs = new BlockingCollection<SyncedAllSitePANotif>();
            context.EventBus.Subscribe<CRASNotif>(OnCRASNotif);
            context.EventBus.Subscribe<SyncedAllSitePANotif>(OnSyncedAllSitePANotis);
        }

        private void OnSyncedAllSitePANotis(SyncedAllSitePANotif notification)
        {
            syncAllSitePANotifs.TryAdd(notification);
        }

        private void OnCRASNotif(CRASNotif notification)
        {
            notifications.TryAdd(notification);
        }

        protected override object BeginProcess()
        {
            try
            {
                string errMessage = "";
                // A failed start throws at once, before any waiting.
                var status = CurrentSession.ApplySettings(ref errMessage, InputModel.FullSync);
                if (!CurrentSession.IsSuccess(status)) CommonProcessHelper.ThrowNewOperationException("Failed to Apply Settings - " + errMessage, status);

                // The limit of 180000 ms (three minutes) applies to each TryTake, so the whole
                // wait can run longer while messages keep arriving.
                TimeSpan timeout = TimeSpan.FromMilliseconds(180000);
                CRASNotif notif = null;
                // Every message is logged verbosely, and other ids just keep the loop waiting.
                // With no message within the timeout, TryTake returns false and control falls
                // through.
                while (notifications.TryTake(out notif, timeout))
                {
                    CurrentSession.Log(notif.message, LogLevel.Verbose);
                    if (notif.msgId == (uint)NotificationIds.RRASCFGNOTIFY_SETTINGS_APPLIED)
                    {
                        // Applied: without FullSync this means success; with FullSync the process
                        // goes on to wait for the sync result.
                        if (!InputModel.FullSync) return null;
                        break;
                    }
                    else if (notif.msgId == (uint)NotificationIds.RRASCFGNOTIFY_SETTINGS_APPLY_TIMEOUT)
                    {
                        // The apply-timeout notification ends the command normally, returning null
                        // without throwing.
                        return null;
                    }
                }

                SyncedAllSitePANotif syncedNotif = null;
                // Only entered with FullSync. A superseded result means a later apply replaced
                // this one, so the loop waits for the next message; success and any other code
                // both end the command without throwing.
                while (InputModel.FullSync && syncAllSitePANotifs.TryTake(out syncedNotif, timeout))
                {
                    if (syncedNotif.ErrorCode == ErrorCode.RemoteSett_SettingsSuperseded)
                    {
                        CurrentSession.Log($"Settings (version - '{syncedNotif.SettingsVersion}') superseded with a recent apply (version - '{syncedNotif.SettingsSuperseded}').", LogLevel.Verbose);
                        continue;
                    }
                    else if (syncedNotif.ErrorCode == ErrorCode.RemoteSett_Success)
                    {
                        CurrentSession.Log("Apply successful. Settings are synced on all PAs.", LogLevel.Verbose);
                        return null;
                    }
                    else
                    {
                        CurrentSession.Log("Failed to wait for all sites to sync.", LogLevel.Verbose);
                        return null;
                    }
                }
                // Reached when a wait times out, and also when FullSync is off and the first loop
                // ends without seeing either decisive id.
                throw new RASOperationException("Failed to Apply Settings - Timeout", RASErrorCategory.OperationTimeout);
            }
            finally
            {
                // Runs on success, timeout and exceptions alike.
                RemoteSettDll.DisableNotifForCurrCmdLet();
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
                if (notifications != null) notifications.Dispose();
            }
        }
    }
}
