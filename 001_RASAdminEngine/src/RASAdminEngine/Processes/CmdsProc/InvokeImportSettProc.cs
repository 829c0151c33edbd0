/*
 * Imports settings from an existing .dat2 file, then waits for the session to be logged off.
 * BeginProcess checks that the file exists before passing it to CommonProcessHelper. The
 * PostExecuteProcess override blocks on a queue, which the constructor's event-bus subscription
 * fills with SessionLoggedOffNotif messages. If no message arrives within 180 seconds, the command
 * fails with an authentication exception.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Events;
using System.Collections.Concurrent;
using RASAdminEngine.Core.Exceptions;
using System.IO;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.CmdsProc
{
    public class InvokeImportSettProcModel : BaseInputModel
    {
        private string _filePath;

        [Parameter(Mandatory = true, Position = 0)]
        [Core.Attributes.ValidateNotNullOrEmpty]
        [Core.Attributes.FilePath(".dat2")]
        public string FilePath 
        { 
            get => _filePath; 
            set 
            { 
                // Null is ignored and the earlier path stays. Any other value has its environment
                // variables expanded.
                if(value != null)
                    _filePath = Environment.ExpandEnvironmentVariables(value);
            } 
        }
    }

    [SignalRCommand("Invoke", "ImportSett", typeof(InvokeImportSettProc), typeof(InvokeImportSettProcModel), APIVersion.v5)]
    public class InvokeImportSettProc : BaseProcess<InvokeImportSettProcModel>
    {
        private readonly CommonProcessHelper CommonProcessHelper;
        /// <summary>
        /// The queue is static, so all instances of this command add to and take from the same one.
        /// </summary>
        private static readonly BlockingCollection<SessionLoggedOffNotif> notifications = new BlockingCollection<SessionLoggedOffNotif>();

        public InvokeImportSettProc(Core.Context context) : base(context)
        {
            // A null context has no event bus to subscribe to, so construction stops before the
            // helper and the subscription are set up.
            if (context == null)
                return;

            CommonProcessHelper = new CommonProcessHelper(this.CurrentSession);
            context.EventBus.Subscribe<SessionLoggedOffNotif>(OnLoggedOffNotif);
        }
        private void OnLoggedOffNotif(SessionLoggedOffNotif notification)
        {
            notifications.TryAdd(notification);
        }

        private bool LogoffNotifsListener()
        {
            Console.WriteLine($"Waiting for Logoff notification...\n");
            TimeSpan waitForNotifTimeOut = TimeSpan.FromMilliseconds(180000);

            // Waits up to 180 seconds. A single queued notification is taken, and its contents are
            // not checked.
            if (notifications.TryTake(out SessionLoggedOffNotif notif, waitForNotifTimeOut))
            {
                return true;
            }
            return false;
        }

        public override void PostExecuteProcess()
        {
            if (!LogoffNotifsListener())
            {
                throw new RASAuthenitcationException(ResourceName.IDS_LOGOFF_NOTIFICATION_NOT_RECEIVED);
            }
        }

        protected override object BeginProcess()
        {
            CurrentSession.Log($"Importing Settings...", LogLevel.Verbose);
            
            // A missing file throws ObjectNotFound with the path before any import is attempted.
            if(File.Exists(InputModel.FilePath))
            {
                CommonProcessHelper.ImportSettings(InputModel.FilePath);
            }
            else
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_FILE_PATH_DOES_NOT_EXIST, InputModel.FilePath);
            }

            return null;
        }
    }
}
