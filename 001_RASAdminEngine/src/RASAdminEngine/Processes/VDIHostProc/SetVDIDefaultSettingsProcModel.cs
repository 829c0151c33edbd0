/*
 * Merges optional user inputs into a full VDI default settings object and checks the merged
 * result. Each nullable parameter left unset keeps the stored value, so callers pass only what
 * they change. UpdateObject writes into the General, UserProfile, Action, Security, Agent and
 * RDPPrinter groups in that order. It stops with an exception if the merged session and perform
 * actions form a rejected pair. ValidateInputModel separately refuses the UPD profile technology
 * before the base checks run. Range attributes bound the second-valued inputs, and two of them
 * also pass an extra list of values to the range check.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

using static RASAdminEngine.ProcessConstants;
using HostPool = RASAdminEngine.Core.OutputModels.HostPool;

namespace RASAdminEngine.Processes.VDIHostProc
{
    /// <summary>
    /// Defines Set VDI Default Setting command parameters 
    /// </summary>
    public class SetVDIDefaultSettingsProcModel : BaseInputModel<VDIDefaultSettings>
    {
        #region Parameters

        /// <summary>
        /// SiteId parameter
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint SiteId { get; set; }

        /// <summary>
        /// AutoRemovePersIfNotUsedAfterSec parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(MinSec3600, MaxSec86313600)]
        public uint? AutoRemovePersIfNotUsedAfterSec { get; set; }

        /// <summary>
        /// AssignmentType parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public HostAssignmentType? AssignmentType { get; set; }

        /// <summary>
        /// Technology parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public UserProfileTech? Technology { get; set; }

        /// <summary>
        /// SessionAction parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public SessionAction? SessionAction { get; set; }

        /// <summary>
        /// PerformAction parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public PerformAction? PerformAction { get; set; }

        /// <summary>
        /// PerformActionAfterSec parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(MinSec0, MaxSec2592000)]
        public uint? PerformActionAfterSec { get; set; }

        /// <summary>
        /// IsUsersGrantedRDPermissions parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? IsUsersGrantedRDPermissions { get; set; }

        /// <summary>
        /// GroupType parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public UserGroupType? GroupType { get; set; }

        /// <summary>
        /// DisconnectActiveSessionAfter parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(MinSec20, MaxSec1641600, new uint[] { MinSec0 })]
        public uint? DisconnectActiveSessionAfter { get; set; }

        /// <summary>
        /// LogoffDisconnectedSessionAfter parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(MinSec20, MaxSec1641600, new uint[] { MinSec0, MinSec1 })]
        public uint? LogoffDisconnectedSessionAfter { get; set; }

        /// <summary>
        /// SessionReadinessTimeout parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(MinSec20, MaxSec3600)]
        public uint? SessionReadinessTimeout { get; set; }

        /// <summary>
        /// AllowURLAndMailRedirection parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public AllowURLAndMailRedirection? AllowURLAndMailRedirection { get; set; }

        /// <summary>
        /// SupportShellURLNamespaceObjects parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? SupportShellURLNamespaceObjects { get; set; }

        /// <summary>
        /// DragAndDropMode parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public DragAndDropModeValue? DragAndDropMode { get; set; }

        /// <summary>
        /// AllowRemoteExec parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? AllowRemoteExec { get; set; }

        /// <summary>
        /// ManageRDPTransportProtocol parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public ManageRDPTransportProtocol? ManageRDPTransportProtocol { get; set; }

        /// <summary>
        /// FileTransferMode parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public FileTransferControlMode? FileTransferMode { get; set; }

        /// <summary>
        /// FileTransferLocation parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string FileTransferLocation { get; set; }

        /// <summary>
        /// FileTransferLockLocation parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? FileTransferLockLocation { get; set; }

        /// <summary>
        /// FileTransferSuppressPromptForUploadFiles parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? FileTransferSuppressPromptForUploadFiles { get; set; }

        /// <summary>
        /// FileTransferExistingFileMode parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public FileTransferExistingFileMode? FileTransferExistingFileMode { get; set; }

        /// <summary>
        /// FileTransferAutoCloseWindow parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? FileTransferAutoCloseWindow { get; set; }

        /// <summary>
        /// EnableDriveRedirectionCache parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? EnableDriveRedirectionCache { get; set; }

        /// <summary>
        /// EnableZOrder parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? EnableZOrder { get; set; }

        /// <summary>
        /// PrinterNameFormat parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public PrnNameFormat? PrinterNameFormat { get; set; }

        /// <summary>
        /// RemoveSessionNumberFromPrinterName parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? RemoveSessionNumberFromPrinterName { get; set; }

        /// <summary>
        /// RemoveClientNameFromPrinterName parameter name
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? RemoveClientNameFromPrinterName { get; set; }

        #endregion

        /// <summary>
        /// Copying user provided parameters to full configuration object one by one
        /// </summary>
        /// <param name="model">settings</param>
        /// <returns>Returns true is update successful, else false</returns>
        public override bool UpdateObject(VDIDefaultSettings model)
        {
            // A null target returns false, and nothing is copied.
            if (null == model) return false;

            // A supplied value replaces the stored one; otherwise the stored value is kept. For
            // example, a stored 7200 with the parameter unset stays 7200, while a supplied 10800
            // writes 10800. The same keep-or-replace rule applies to every nullable field below.
            model.General.AutoRemovePersIfNotUsedAfterSec = this.AutoRemovePersIfNotUsedAfterSec.GetValueOrDefault(
                                                        model.General.AutoRemovePersIfNotUsedAfterSec);
            
            // The counter moves only on a real change. An absent type, or a supplied type equal to
            // the stored one, leaves both the type and the counter as they were.
            if (this.AssignmentType.HasValue && model.General.AssignmentType != this.AssignmentType.Value)
            {
                // For example, a stored counter of 4 becomes 5 when a different assignment type is
                // supplied.
                ++model.General.AssignmentTypeCounter;
                model.General.AssignmentType = this.AssignmentType.Value;
            }

            model.UserProfile.Technology = this.Technology.GetValueOrDefault(
                                                        model.UserProfile.Technology);

            // Both actions and the delay are merged before the check below, so it judges the
            // combination that would be saved, not only the values supplied.
            model.Action.SessionAction = this.SessionAction.GetValueOrDefault(
                                                        model.Action.SessionAction);
            model.Action.PerformAction = this.PerformAction.GetValueOrDefault(
                                                        model.Action.PerformAction);
            // A supplied 0 is written as 0, because only an absent value keeps the stored delay;
            // zero is not treated as unset.
            model.Action.PerformActionAfterSec = this.PerformActionAfterSec.GetValueOrDefault(
                                                        model.Action.PerformActionAfterSec);

            // Rejected pairs are NoAction with Unassign, and Recreate or Delete with any session
            // action. For example, a stored SessionAction of NoAction plus a supplied
            // PerformAction of Unassign throws, even though no session action was passed.
            if ((model.Action.SessionAction == HostPool.SessionAction.NoAction &&
                model.Action.PerformAction == HostPool.PerformAction.Unassign) ||
                model.Action.PerformAction == HostPool.PerformAction.Recreate ||
                model.Action.PerformAction == HostPool.PerformAction.Delete)
            {
                // The fields merged above this point are already written to the model when this is
                // thrown. The message carries both action names.
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_PERFORM_ACTION,
                    model.Action.PerformAction.ToString(), model.Action.SessionAction.ToString());
            }

            // Security settings are merged only after the action pair has passed the check.
            model.Security.IsUsersGrantedRDPermissions = this.IsUsersGrantedRDPermissions.GetValueOrDefault(
                                                        model.Security.IsUsersGrantedRDPermissions);

            // GroupType keeps or replaces its stored value independently of the RD permissions
            // flag merged just above.
            model.Security.GroupType = this.GroupType.GetValueOrDefault(
                                                        model.Security.GroupType);
            // From here on, each agent setting follows the same keep-or-replace rule, and none of
            // them is checked against another.
            model.Agent.DisconnectActiveSessionAfter = this.DisconnectActiveSessionAfter.GetValueOrDefault(
                                                        model.Agent.DisconnectActiveSessionAfter);

            // Merged on its own; nothing here compares it with the disconnect delay above.
            model.Agent.LogoffDisconnectedSessionAfter = this.LogoffDisconnectedSessionAfter.GetValueOrDefault(
                                                        model.Agent.LogoffDisconnectedSessionAfter);

            model.Agent.SessionReadinessTimeout = this.SessionReadinessTimeout.GetValueOrDefault(
                                                        model.Agent.SessionReadinessTimeout);

            model.Agent.AllowURLAndMailRedirection = this.AllowURLAndMailRedirection.GetValueOrDefault(
                                                        model.Agent.AllowURLAndMailRedirection);

            // For booleans, a supplied false overwrites a stored true; only an absent value keeps
            // the stored one.
            model.Agent.SupportShellURLNamespaceObjects = this.SupportShellURLNamespaceObjects.GetValueOrDefault(
                                                        model.Agent.SupportShellURLNamespaceObjects);

            model.Agent.DragAndDropMode = this.DragAndDropMode.GetValueOrDefault(
                                                        model.Agent.DragAndDropMode);

            model.Agent.AllowRemoteExec = this.AllowRemoteExec.GetValueOrDefault(
                                                        model.Agent.AllowRemoteExec);
            model.Agent.ManageRDPTransportProtocol = this.ManageRDPTransportProtocol.GetValueOrDefault(
                                                        model.Agent.ManageRDPTransportProtocol);
            model.Agent.DragAndDropMode = this.DragAndDropMode.GetValueOrDefault(
                                                        model.Agent.DragAndDropMode);
            // The transfer mode is merged independently of the location, lock and prompt settings
            // that follow, and no combination of them is rejected.
            model.Agent.FileTransferMode = this.FileTransferMode.GetValueOrDefault(
                                                        model.Agent.FileTransferMode);

            // A null or empty location keeps the stored one, so this parameter cannot clear an
            // existing location.
            if (!string.IsNullOrEmpty(this.FileTransferLocation))
                model.Agent.FileTransferLocation = this.FileTransferLocation;

            // The lock flag is merged even when the location itself was left unchanged above.
            model.Agent.FileTransferLockLocation = this.FileTransferLockLocation.GetValueOrDefault(
                                                        model.Agent.FileTransferLockLocation);

            model.Agent.FileTransferSuppressPromptForUploadFiles = this.FileTransferSuppressPromptForUploadFiles.GetValueOrDefault(
                                                        model.Agent.FileTransferSuppressPromptForUploadFiles);

            model.Agent.FileTransferExistingFileMode = this.FileTransferExistingFileMode.GetValueOrDefault(
                                                        model.Agent.FileTransferExistingFileMode);

            model.Agent.FileTransferAutoCloseWindow = this.FileTransferAutoCloseWindow.GetValueOrDefault(
                                                        model.Agent.FileTransferAutoCloseWindow);

            model.Agent.EnableDriveRedirectionCache = this.EnableDriveRedirectionCache.GetValueOrDefault(
                                                        model.Agent.EnableDriveRedirectionCache);

            model.Agent.EnableZOrder = this.EnableZOrder.GetValueOrDefault(
                                                        model.Agent.EnableZOrder);

            // Printer naming is the last group merged.
            model.RDPPrinter.PrinterNameFormat = this.PrinterNameFormat.GetValueOrDefault(
                                                        model.RDPPrinter.PrinterNameFormat);

            // The two printer-name removal flags are merged independently of PrinterNameFormat.
            model.RDPPrinter.RemoveSessionNumberFromPrinterName = this.RemoveSessionNumberFromPrinterName.GetValueOrDefault(
                                                        model.RDPPrinter.RemoveSessionNumberFromPrinterName);

            model.RDPPrinter.RemoveClientNameFromPrinterName = this.RemoveClientNameFromPrinterName.GetValueOrDefault(
                                                        model.RDPPrinter.RemoveClientNameFromPrinterName);
            // True only says the target was present; a rejected action pair throws instead of
            // returning false.
            return true;
        }


        /// <summary>
        /// Validating Input model
        /// </summary>
        /// <returns>true if validation passes, otherwise false</returns>
        public override bool ValidateInputModel()
        {
            // UPD is refused for VDI defaults before the inherited validation runs; an unset
            // technology passes this check.
            if (this.Technology.HasValue && this.Technology.GetValueOrDefault() == UserProfileTech.UPD)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_UPD_INVALID_TECHNOLOGY_FOR_VDI);
            }

            // Once this VDI-specific rule passes, the base checks decide the result.
            return base.ValidateInputModel();
        }
    }
}
