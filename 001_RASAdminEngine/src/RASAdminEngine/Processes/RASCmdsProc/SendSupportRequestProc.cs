/*
 * Sends a support request and waits for the result through notifications. Validate checks the
 * attachment, works out the target zip folder and file name, and deletes any old zip there, while
 * the constructor subscribes a handler that queues CRASNotif messages. After submitting the
 * request, BeginProcess reads the queue. A settings-saved message returns its text; a log-exported
 * message downloads the exported file to the temp folder, moves it to the validated zip path and
 * returns that path; an export-failure message throws. Each wait allows 180 seconds, and
 * notifications are turned off in the finally block.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Management.Automation;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.NativeMethods;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.RASCmdsProc
{
    public class SendSupportRequestProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true)]
        [RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
        public string Fullname { get; set; }
        [Parameter(Mandatory = true)]
        [RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
        public string Company { get; set; }
        [Parameter(Mandatory = true)]
        [RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
        public string Subject { get; set; }
        [Parameter(Mandatory = true)]
        [RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
        public string Message { get; set; }
        [Parameter(Mandatory = true)]
        public SupportType Type { get; set; }
        /// <summary>
        /// Optional; when given, Validate requires an existing file.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
        public string AttachmentPath { get; set; }
        /// <summary>
        /// Passed to ValidateZipFilePath together with a default folder and file name; the method
        /// yields strZipDir and strZipFilename.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
        public string SaveZipToPath { get; set; }

        /// <summary>
        /// Set by Validate and read by BeginProcess to place the downloaded zip. The folder is
        /// joined to the file name with no separator added, so it must end in a backslash.
        /// </summary>
        internal String strZipDir = null;
        internal String strZipFilename = null;

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool Validate()
        {
            if (!String.IsNullOrEmpty(AttachmentPath) && !File.Exists(AttachmentPath)) throw new RASOperationException("Attachment path supplied is invalid!", RASErrorCategory.InvalidArgument);
            string warning = null;
            // A false return throws with the returned warning, while a true return that carries a
            // warning only logs it verbosely.
            if (!ProcessHelpers.ValidateZipFilePath(@"%AllUsersProfile%\ExampleVendor\", "RASAttachment.zip", SaveZipToPath, ref strZipDir, ref strZipFilename, ref warning))
                throw new RASOperationException(warning, RASErrorCategory.InvalidResult);
            if (!String.IsNullOrEmpty(warning)) ParentProcess.GetSession().Log(warning, LogLevel.Verbose);
            string destinationZipPath = strZipDir + strZipFilename;
            // Removing a leftover zip now lets the later File.Move succeed, since File.Move throws
            // when the destination already exists.
            if (File.Exists(destinationZipPath)) File.Delete(destinationZipPath);
            return true;
        }
    }

    public class SendSupportRequestProc : BaseProcess<SendSupportRequestProcModel>, IDisposable
    {
        CommonProcessHelper CommonProcessHelper;
        /// <summary>
        /// Filled by the event-bus handler and read in order by BeginProcess.
        /// </summary>
        BlockingCollection<CRASNotif> notifications;

        public SendSupportRequestProc(Context context)
           : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
            notifications = new BlockingCollection<CRASNotif>();
            context.EventBus.Subscribe<CRASNotif>(OnCRASNotif);
        }

        private void OnCRASNotif(CRASNotif notification)
        {
            notifications.TryAdd(notification);
        }

        protected override object BeginProcess()
        {
            try
            {
                String serverPath = null;
                // On failure, serverPath carries the error text used as the exception message. On
                // success, it is reused below as the error buffer for DownloadFiles.
                if (!CommonProcessHelper.SendSupportRequest(InputModel.Type, InputModel.Fullname, InputModel.Company, InputModel.Subject, InputModel.Message, InputModel.AttachmentPath, ref serverPath))
                    throw new RASOperationException(serverPath, RASErrorCategory.WriteError);

                // 180000 ms is three minutes per TryTake, and each arriving message starts a new
                // wait.
                TimeSpan timeout = TimeSpan.FromMilliseconds(180000);
                CRASNotif notif = null;
                while (notifications.TryTake(out notif, timeout))
                {
                    if (notif.msgId == (uint)NotificationIds.RRASCFGNOTIFY_SETTINGS_SAVED)
                    {
                        // A settings-saved message ends the command with the notification text as
                        // its output.
                        return notif.message;
                    }
                    else if (notif.msgId == (uint)NotificationIds.RRASCFGNOTIFY_LOG_EXPORTED)
                    {
                        //Download the log
                        String serverDir = notif.message.Substring(0, notif.message.LastIndexOf('\\') + 1);
                        // The message is a server-side path: everything up to and including the
                        // last backslash is the folder, and the rest is the file name. For
                        // example, C:\Logs\export.zip gives folder C:\Logs\ and file export.zip.
                        String exportLogSrv = notif.message.Substring(notif.message.LastIndexOf('\\') + 1);
                        String tempPath = System.IO.Path.GetTempPath();
                        // Clears an earlier copy so the download lands on a fresh file;
                        // File.Delete does nothing when the file is absent.
                        File.Delete(tempPath + exportLogSrv);
                        var status = CurrentSession.DownloadFiles(exportLogSrv, tempPath, serverDir, ref serverPath);
                        if (!CurrentSession.IsSuccess(status))
                        {
                            throw new RASOperationException(serverPath, RASErrorCategory.ReadError);
                        }

                        // Moves the download to the validated zip path, which Validate already
                        // emptied.
                        File.Move(tempPath + exportLogSrv, InputModel.strZipDir + InputModel.strZipFilename);

                        return InputModel.strZipDir + InputModel.strZipFilename;
                    }
                    else if (notif.msgId == (uint)NotificationIds.RRASCFGNOTIFY_LOG_EXPORT_FAILURE)
                    {
                        // An export failure throws with the notification text.
                        throw new RASOperationException(notif.message, RASErrorCategory.InvalidResult);
                    }
                    // Other messages are logged as progress, and the wait goes on.
                    CurrentSession.Log(notif.message, LogLevel.Verbose);
                }
                // Reached only when no message arrives within a full timeout period.
                throw new RASOperationException("Failed to send support request - Timeout", RASErrorCategory.OperationTimeout);
            }
            finally
            {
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
