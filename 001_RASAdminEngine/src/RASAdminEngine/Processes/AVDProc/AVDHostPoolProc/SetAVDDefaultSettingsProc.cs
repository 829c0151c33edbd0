/*
 * Builds and applies the default Azure Virtual Desktop settings for one default-object type. The
 * input model carries an optional value for each setting, and null means "leave unchanged".
 * BeginProcess asks the model for a fresh AVDDefaultSettings of the requested DefObjType. It then
 * hands the model, that object, SiteId and APLock to ListsProcessHelper.UpdateDefaultListObject.
 * UpdateObject overlays the supplied values onto an existing settings object, and
 * ValidateInputModel rejects the UPD profile technology before base validation runs.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDHostPoolProc
{
    public class SetAVDDefaultSettingsProcModel : BaseInputModel<AVDDefaultSettings>
    {
        #region Input Parameter

        /// <summary>
        /// Not mandatory and a plain uint, so an omitted site reaches UpdateDefaultListObject as 0.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        /// <summary>
        /// The only mandatory input, and GetDefaultObject uses it to choose which kind of default
        /// settings object is built.
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public AVDDefObjType DefObjType { get; set; }

        [Parameter(Mandatory = false)]
        public UserProfileTech? Technology { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(20u, 1641600u, 0u)]
        public uint? DisconnectActiveSessionAfter { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(20u, 1641600u, new uint[] { 0u, 1u })]
        public uint? LogoffDisconnectedSessionAfter { get; set; }

        /// <summary>
        /// Only 20 through 3600 pass this attribute.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(20u, 3600u)]
        public uint? SessionReadinessTimeout { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowRemoteExec { get; set; }

        [Parameter(Mandatory = false)]
        public AllowURLAndMailRedirection? AllowURLAndMailRedirection { get; set; }

        [Parameter(Mandatory = false)]
        public bool? SupportShellURLNamespaceObjects { get; set; }

        [Parameter(Mandatory = false)]
        public ManageRDPTransportProtocol? ManageRDPTransportProtocol { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ManageRDPShortpath { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AppMonitor { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseRDPShortpath { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseSmallerPortRange { get; set; }

        /// <summary>
        /// Neither port has a range check here, and the two are applied independently, so nothing
        /// in this file ensures the minimum is at most the maximum.
        /// </summary>
        [Parameter(Mandatory = false)]
        public uint? MinRDPShortpathPort { get; set; }

        [Parameter(Mandatory = false)]
        public uint? MaxRDPShortpathPort { get; set; }

        [Parameter(Mandatory = false)]
        public DragAndDropModeValue? DragAndDropMode { get; set; }

        [Parameter(Mandatory = false)]
        public FileTransferControlMode? FileTransferMode { get; set; }

        /// <summary>
        /// An empty or null value is skipped in UpdateObject, so this parameter cannot clear an
        /// existing location.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string FileTransferLocation { get; set; }

        [Parameter(Mandatory = false)]
        public bool? FileTransferLockLocation { get; set; }

        [Parameter(Mandatory = false)]
        public bool? FileTransferSuppressPromptForUploadFiles { get; set; }

        [Parameter(Mandatory = false)]
        public FileTransferExistingFileMode? FileTransferExistingFileMode { get; set; }

        [Parameter(Mandatory = false)]
        public bool? FileTransferAutoCloseWindow { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableDriveRedirectionCache { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableZOrder { get; set; }

        [Parameter(Mandatory = false)]
        public SessionAction? SessionAction { get; set; }

        [Parameter(Mandatory = false)]
        public PerformAction? PerformAction { get; set; }

        [Parameter(Mandatory = false)]
        public uint? PerformActionAfterSec { get; set; }

        [Parameter(Mandatory = false)]
        public PrnNameFormat? PrinterNameFormat { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RemoveSessionNumberFromPrinterName { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RemoveClientNameFromPrinterName { get; set; }

        #endregion

        /// <summary>
        /// Returns a new, unsaved AVDDefaultSettings for DefObjType, typed as the generic base so
        /// BeginProcess can cast it for the helper.
        /// </summary>
        internal RASBaseGenericObj GetDefaultObject()
        {
            return new AVDDefaultSettings(DefObjType);
        }

        /// <summary>
        /// Returns false for a null model and otherwise true. Each nullable parameter falls back to
        /// the model's current value, so an omitted one rewrites the same value. For example,
        /// DisconnectActiveSessionAfter = 600 sets 600, while null writes back whatever the agent
        /// already had.
        /// </summary>
        public override bool UpdateObject(AVDDefaultSettings model)
        {
            if (model == null)
                return false;

            // UserProfile and Agent are dereferenced with no guard, so the model must already hold
            // both sections.
            model.UserProfile.Technology = Technology.GetValueOrDefault(model.UserProfile.Technology);

            model.Agent.DisconnectActiveSessionAfter = DisconnectActiveSessionAfter.GetValueOrDefault(model.Agent.DisconnectActiveSessionAfter);
            model.Agent.LogoffDisconnectedSessionAfter = LogoffDisconnectedSessionAfter.GetValueOrDefault(model.Agent.LogoffDisconnectedSessionAfter);
            model.Agent.SessionReadinessTimeout = SessionReadinessTimeout.GetValueOrDefault(model.Agent.SessionReadinessTimeout);
            // The guarded assignments touch the property only when a value was supplied, which
            // gives the same outcome as the unguarded fallback lines.
            if (AllowURLAndMailRedirection.HasValue)
                model.Agent.AllowURLAndMailRedirection = AllowURLAndMailRedirection.GetValueOrDefault(model.Agent.AllowURLAndMailRedirection);
            if (SupportShellURLNamespaceObjects != null)
                model.Agent.SupportShellURLNamespaceObjects = SupportShellURLNamespaceObjects.GetValueOrDefault(model.Agent.SupportShellURLNamespaceObjects);

            if (AllowRemoteExec != null)
                model.Agent.AllowRemoteExec = AllowRemoteExec.GetValueOrDefault(model.Agent.AllowRemoteExec);

            if (DragAndDropMode.HasValue)
                model.Agent.DragAndDropMode = DragAndDropMode.GetValueOrDefault(model.Agent.DragAndDropMode);

            if (FileTransferMode.HasValue)
                model.Agent.FileTransferMode = FileTransferMode.GetValueOrDefault(model.Agent.FileTransferMode);

            // Uses IsNullOrEmpty rather than a null check, so the empty string is treated as "not
            // supplied".
            if (!string.IsNullOrEmpty(FileTransferLocation))
                model.Agent.FileTransferLocation = FileTransferLocation;

            if (FileTransferLockLocation != null)
                model.Agent.FileTransferLockLocation = FileTransferLockLocation.GetValueOrDefault(model.Agent.FileTransferLockLocation);

            if (FileTransferSuppressPromptForUploadFiles != null)
                model.Agent.FileTransferSuppressPromptForUploadFiles = FileTransferSuppressPromptForUploadFiles.GetValueOrDefault(model.Agent.FileTransferSuppressPromptForUploadFiles);

            if (FileTransferExistingFileMode.HasValue)
                model.Agent.FileTransferExistingFileMode = FileTransferExistingFileMode.GetValueOrDefault(model.Agent.FileTransferExistingFileMode);

            if (FileTransferAutoCloseWindow != null)
                model.Agent.FileTransferAutoCloseWindow = FileTransferAutoCloseWindow.GetValueOrDefault(model.Agent.FileTransferAutoCloseWindow);

            if (EnableDriveRedirectionCache != null)
                model.Agent.EnableDriveRedirectionCache = EnableDriveRedirectionCache.GetValueOrDefault(model.Agent.EnableDriveRedirectionCache);

            if (EnableZOrder != null)
                model.Agent.EnableZOrder = EnableZOrder.GetValueOrDefault(model.Agent.EnableZOrder);

            if (ManageRDPTransportProtocol.HasValue)
                model.Agent.ManageRDPTransportProtocol = ManageRDPTransportProtocol.GetValueOrDefault(model.Agent.ManageRDPTransportProtocol);

            // The fallback argument is evaluated even when AppMonitor is supplied.
            // Agent.AppMonitor must therefore already have a value, or reading .Value throws
            // InvalidOperationException.
            model.Agent.AppMonitor = AppMonitor.GetValueOrDefault(model.Agent.AppMonitor.Value);

            model.Agent.ManageRDPShortpath = ManageRDPShortpath.GetValueOrDefault(model.Agent.ManageRDPShortpath);

            model.Agent.UseRDPShortpath = UseRDPShortpath.GetValueOrDefault(model.Agent.UseRDPShortpath);

            model.Agent.UseSmallerPortRange = UseSmallerPortRange.GetValueOrDefault(model.Agent.UseSmallerPortRange);

            model.Agent.MinRDPShortpathPort = MinRDPShortpathPort.GetValueOrDefault(model.Agent.MinRDPShortpathPort);
            model.Agent.MaxRDPShortpathPort = MaxRDPShortpathPort.GetValueOrDefault(model.Agent.MaxRDPShortpathPort);

            // When the model has no Action section, SessionAction, PerformAction and
            // PerformActionAfterSec are silently ignored rather than creating one.
            if (model.Action != null)
            {
                model.Action.SessionAction = SessionAction.GetValueOrDefault(model.Action.SessionAction);
                model.Action.PerformAction = PerformAction.GetValueOrDefault(model.Action.PerformAction);
                model.Action.PerformActionAfterSec = PerformActionAfterSec.GetValueOrDefault(model.Action.PerformActionAfterSec);
            }

            // RDPPrinter is read only inside these guarded branches, so a model without it is fine
            // unless one of the three printer parameters is supplied.
            if (PrinterNameFormat.HasValue)
                model.RDPPrinter.PrinterNameFormat = PrinterNameFormat.GetValueOrDefault(model.RDPPrinter.PrinterNameFormat);

            if (RemoveSessionNumberFromPrinterName != null)
                model.RDPPrinter.RemoveSessionNumberFromPrinterName = RemoveSessionNumberFromPrinterName.GetValueOrDefault(model.RDPPrinter.RemoveSessionNumberFromPrinterName);

            if (RemoveClientNameFromPrinterName != null)
                model.RDPPrinter.RemoveClientNameFromPrinterName = RemoveClientNameFromPrinterName.GetValueOrDefault(model.RDPPrinter.RemoveClientNameFromPrinterName);

            return true;
        }

        /// <summary>
        /// A supplied UPD technology throws RASOperationException with AdminEngine_InvalidData
        /// before base validation runs. A null or any other technology returns the base result.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if (Technology.HasValue && Technology.GetValueOrDefault() == UserProfileTech.UPD)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_UPD_INVALID_TECHNOLOGY_FOR_AVD);
            }
            return base.ValidateInputModel();
        }
    }

    /// <summary>
    /// Binds the verb "Set" and noun "AVDDefaultSettings" to this process and its input model type
    /// for APIVersion.v5.
    /// </summary>
    [SignalRCommand("Set", "AVDDefaultSettings", typeof(SetAVDDefaultSettingsProc), typeof(SetAVDDefaultSettingsProcModel), APIVersion.v5)]
    public class SetAVDDefaultSettingsProc : BaseProcess<SetAVDDefaultSettingsProcModel>
    {
        /// <summary>
        /// Built once per process instance from the session captured in the base constructor, so it
        /// runs after base(context) has set CurrentSession.
        /// </summary>
        private readonly ListsProcessHelper ListsProcessHelper;
        public SetAVDDefaultSettingsProc(Context context) : base(context)
        {
            this.ListsProcessHelper = new ListsProcessHelper(this.CurrentSession);
        }

        /// <summary>
        /// Performs the update only for its side effects and always returns null as the result.
        /// </summary>
        protected override object BeginProcess()
        {
            var defaultInputObject = this.InputModel.GetDefaultObject();
            // The cast goes through object so it compiles from the RASBaseGenericObj return type.
            // It succeeds at run time only because GetDefaultObject actually builds an
            // AVDDefaultSettings, so changing that return would make this line throw
            // InvalidCastException.
            ListsProcessHelper.UpdateDefaultListObject(InputModel, (RASBaseGenericDefaultObj)(object)defaultInputObject, InputModel.SiteId, InputModel.APLock);
            return null;
        }
    }
}
