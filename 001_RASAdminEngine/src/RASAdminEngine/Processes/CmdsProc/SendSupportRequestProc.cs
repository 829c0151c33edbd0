/*
 * Sends a support request or builds a support archive and waits for the outcome. The input model
 * gets its SupportType through SetSupportType, and validation then checks the attachment, the
 * contact fields for email requests and the archive location, deleting any archive already there.
 * The process subscribes to CRASNotif events in its constructor and queues them in a blocking
 * collection. BeginProcess starts the request and takes notifications one at a time until one of
 * four event ids decides the result or the wait times out. Notifications for the command are
 * switched off on every exit.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using static RASAdminEngine.Core.NativeMethods;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Management.Automation;

namespace RASAdminEngine.Processes.CmdsProc
{
    public class SendSupportRequestBaseProcModel : Core.Process.BaseInputModel
    {
        /// <summary>
        /// m_Type is set only through SetSupportType and is read by validation and by BeginProcess,
        /// so it must be set before ValidateInputModel for the email checks to apply.
        /// </summary>
        internal SupportType m_Type;

        public void SetSupportType(SupportType type)
        {
            m_Type = type;
        }

        [Parameter(Mandatory = false)]
        [Core.Attributes.FilePath(new string[] { ".*" })]
        [Core.Attributes.ValidateNotNullOrEmpty]
        public string AttachmentPath { get; set; }

        /// <summary>
        /// The contact fields default to "N/A", so the email checks below fail only when a caller
        /// sets a field to null or empty.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateNotNullOrEmpty]
        public string Fullname { get; set; } = "N/A";

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateNotNullOrEmpty]
        public string Company { get; set; } = "N/A";

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateNotNullOrEmpty]
        public string Subject { get; set; } = "N/A";

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateNotNullOrEmpty]
        public string Message { get; set; } = "N/A";

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateNotNullOrEmpty]
        public string SaveArchiveToPath { get; set; }

        /// <summary>
        /// Filled in by ValidateArchiveFilePath during validation and later joined by BeginProcess
        /// to name where the downloaded archive is moved; they stay null until validation has run.
        /// </summary>
        internal string strArchiveDir = null;
        internal string strArchiveFilename = null;

        public override bool ValidateInputModel()
        {

            if (!string.IsNullOrEmpty(AttachmentPath) && !File.Exists(AttachmentPath))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_ATTACHMENT_PATH_SUPPLIED_IS_INVALID);
            }

            // Only email requests require the four contact fields.
            if (m_Type == SupportType.Email)
            {
                if (string.IsNullOrEmpty(Fullname))
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_FULLNAME_IS_REQUIRED_WHEN_SENDING_SUPPORT_REQUEST);
                }
                if (string.IsNullOrEmpty(Company))
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_COMPANY_IS_REQUIRED_WHEN_SENDING_SUPPORT_REQUEST);
                }
                if (string.IsNullOrEmpty(Subject))
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_SUBJECT_IS_REQUIRED_WHEN_SENDING_SUPPORT_REQUEST);
                }
                if (string.IsNullOrEmpty(Message))
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_MESSAGE_IS_REQUIRED_WHEN_SENDING_SUPPORT_REQUEST);
                }
            }

            string errorMessage = null;
            // The helper receives a default directory and file name plus SaveArchiveToPath and
            // fills strArchiveDir and strArchiveFilename; a false result throws with its message,
            // while a message on success is only logged.
            if (!ProcessHelpers.ValidateArchiveFilePath(@"%AllUsersProfile%\ExampleVendor\", "RASReports.tar.gz", SaveArchiveToPath, ref strArchiveDir, ref strArchiveFilename, ref errorMessage, ".tar.gz"))
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_MESSAGE, errorMessage);
            }
            else if (!string.IsNullOrEmpty(errorMessage))
            {
                ParentProcess.GetSession().Log(errorMessage, LogLevel.Verbose);
            }

            // The two parts are joined with no separator added, so a directory of "C:\R\" and the
            // name "RASReports.tar.gz" give "C:\R\RASReports.tar.gz".
            string strArchiveFullFilepath = strArchiveDir + strArchiveFilename;
            // An older archive at the target is removed here, so File.Move in BeginProcess does
            // not fail because the destination already exists.
            if (File.Exists(strArchiveFullFilepath))
            {
                File.Delete(strArchiveFullFilepath);
            }

            return base.ValidateInputModel();
        }
    }

    [Core.Attributes.SignalRCommand("Send", "SupportRequest", typeof(SendSupportRequestProc), typeof(SendSupportRequestProcModel), APIVersion.v5)]
    public class SendSupportRequestProc : Core.Process.BaseProcess<SendSupportRequestBaseProcModel>, IDisposable
    {
        private readonly CommonProcessHelper CommonProcessHelper;
        /// <summary>
        /// Buffers notifications raised on the event bus until BeginProcess takes them.
        /// </summary>
        private readonly BlockingCollection<CRASNotif> notifications;

        public SendSupportRequestProc(Context context) : base(context)
        {
            if (context == null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }

            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
            notifications = new BlockingCollection<CRASNotif>();
            // Subscribing in the constructor keeps any notification raised between construction
            // and BeginProcess in the queue.
            context.EventBus.Subscribe<CRASNotif>(OnCRASNotif);
        }

        private void OnCRASNotif(CRASNotif notification)
        {
            bool result = notifications.TryAdd(notification);
        }

        protected override object BeginProcess()
        {
            try
            {
                // The request only starts the work; its results arrive later as notifications.
                CommonProcessHelper.SendSupportRequest(InputModel.m_Type, InputModel.Fullname, InputModel.Company, InputModel.Subject, InputModel.Message, InputModel.AttachmentPath);

                CRASNotif notif = null;
                // The timeout applies to each wait separately: 180 * 1000 ms is 180 seconds
                // without any notification, and every arriving notification, even one that is only
                // logged, starts a new wait.
                TimeSpan waitTimeout = TimeSpan.FromMilliseconds((double)(180 * 1000));
                string downloadMessage = string.Empty;
                while (notifications.TryTake(out notif, waitTimeout))
                {
                    // An attach-filepath event ends the command with an EmailSupportRequest built
                    // from the message.
                    if (notif.msgId == (uint)EVENTID.EV_FileGatheringAttachFilepath)
                    {
                        return new EmailSupportRequest(notif.message);
                    }
                    else if (notif.msgId == (uint)EVENTID.EV_FileGatheringReportFilepath)
                    {
                        // Get full filename incl. path from message
                        string archivePath = notif.message.Substring(0, notif.message.LastIndexOf('\\') + 1);
                        string archiveName = notif.message.Substring(notif.message.LastIndexOf('\\') + 1);
                        // The archive is downloaded into a new temp directory and then moved to
                        // the location chosen during validation.
                        string downloadPath = RASFiles.CreateTempDirectory() + "\\";

                        File.Delete(downloadPath + archiveName);    // Mustn't exist otherwise it can fail

                        uint returnValue = CurrentSession.DownloadFiles(archiveName, downloadPath, archivePath, true, ref downloadMessage);
                        if (!CurrentSession.IsSuccess(returnValue))
                        {
                            throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_MESSAGE, downloadMessage);
                        }

                        string strArchiveFullFilepath = InputModel.strArchiveDir + InputModel.strArchiveFilename;
                        File.Move(downloadPath + archiveName, strArchiveFullFilepath);

                        // Web console sessions get the archive path as a RASFiles result, and
                        // other logon types get a SaveZipSupportRequest.
                        if (GetContext().LogonType == LogonType.WebConsole)
                        {
                            return new RASFiles { strArchiveFullFilepath };
                        }
                        else
                        {
                            return new SaveZipSupportRequest(strArchiveFullFilepath);
                        }
                    }
                    else if (notif.msgId == (uint)EVENTID.EV_SupportReportCreated)
                    {
                        return new SendSupportReport(notif.message);
                    }
                    else if (notif.msgId == (uint)EVENTID.EV_SupportReportFailed)
                    {
                        // A failure event ends the command with an error that carries the
                        // notification's message.
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_MESSAGE, notif.message);
                    }

                    // Any other event is logged at verbose level, and the loop waits for the next
                    // one.
                    CurrentSession.Log(notif.message, LogLevel.Verbose);
                }

                 // Reached only when TryTake waits the full timeout without receiving anything.
                 throw new RASOperationException(ErrorCode.AdminEngine_OperationTimeout, ResourceName.IDS_FAILED_TO_SEND_SUPPORT_REQUEST);
            }
            finally
            {
                // Runs on every exit path: a returned result, a thrown error or the timeout.
                RemoteSettDll.DisableNotifForCurrCmdLet();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the notification queue is disposed, and only when called from Dispose rather than
        /// from a finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (notifications != null) {
                    notifications.Dispose();
                }
            }
        }
    }
}
