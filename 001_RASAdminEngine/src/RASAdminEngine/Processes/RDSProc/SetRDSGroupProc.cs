/*
 * Updates the settings of an RDS group, for calls made with either PowerShell-style parameters or
 * REST. SetRDSGroupProcModel holds the requested changes. A null or absent value means "leave
 * unchanged". SetRDSGroupProc.BeginProcess first resolves and checks any template named by id. It
 * then passes the model to ListsProcessHelper, picking the lookup that matches the parameter set:
 * name plus site, id, or a piped group object. UpdateObject merges each supplied value into the
 * group, checks the combinations that depend on the merged result, and logs a warning when a
 * changed category still inherits the global defaults.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Management.Automation;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RDSProc
{
    /// <summary>
    /// Holds the requested changes. The Name, Id and InputObject parameter sets only choose which
    /// group is targeted, and every other property can be used with any of them.
    /// </summary>
    public class SetRDSGroupProcModel :
        BaseInputModel<RDSGroup>
    {
        /// <summary>
        /// Used with SiteId in the "Name" parameter set. The helper finds the group by this name.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [Core.Attributes.ValidateLength(1, 255)]
        [HiddenInREST]
        public string Name { get; set; }

        /// <summary>
        /// Optional. It stays 0 when omitted and is passed to UpdateRASObjByName unchanged.
        /// </summary>
        [Parameter(ParameterSetName ="Name", Mandatory =false, Position =1)]
        [Core.Attributes.ValidateRange(1u, uint.MaxValue)]
        [HiddenInREST]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName ="Id", Mandatory =true, Position =0)]
        [Core.Attributes.ValidateRange(1u, uint.MaxValue)]
        [HiddenInREST]
        public uint Id { get; set; }

        /// <summary>
        /// Accepted from the pipeline. BeginProcess reads only its Id and looks the group up again.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        public RDSGroup InputObject { get; set; }

        /// <summary>
        /// Nullable, so that false can be told apart from "not given". Each Nullable&lt;bool&gt;
        /// below follows the same pattern.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("Enable")]
        public Nullable<bool> Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength(1, 255)]
        public string NewName { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength(1, 255)]
        public string Description { get; set; }

        [Parameter(Mandatory = false)]
        public Nullable<bool> UseRASTemplate { get; set; }

        /// <summary>
        /// BeginProcess overwrites this from RASTemplateId when an id is given. UpdateObject copies
        /// its Id into the group.
        /// </summary>
        [Parameter(Mandatory = false)]
        [HiddenInREST]
        public VDITemplate RASTemplate { get; set; }

        /// <summary>
        /// Applied after RASTemplate in UpdateObject, so if both are set, this id is the one
        /// stored.
        /// </summary>
        [Parameter(Mandatory =false)]
        public Nullable<uint> RASTemplateId { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1u, 100u)]
        public Nullable<uint> WorkLoadThreshold { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1u, uint.MaxValue)]
        public Nullable<uint> ServersToAddPerRequest { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1u, uint.MaxValue)]
        public Nullable<uint> MaxServersFromTemplate { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1u, 100u)]
        public Nullable<uint> WorkLoadToDrain { get; set; }

        [Parameter(Mandatory = false)]
        public Nullable<bool> InheritDefaultAgentSettings { get; set; }

        [Parameter(Mandatory = false)]
        public Nullable<bool> InheritDefaultPrinterSettings { get; set; }

        [Parameter(Mandatory = false)]
        public Nullable<bool> InheritDefaultUPDSettings { get; set; }

        [Parameter(Mandatory = false)]
        public Nullable<bool> InheritDefaultDesktopAccessSettings { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1U, 65535U)]
        public Nullable<uint> Port { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1U, 1000u)]
        public Nullable<uint> MaxSessions { get; set; }

        /// <summary>
        /// The attribute allows 0 to 1641600, and Validate also rejects 1 to 19. For example, 10
        /// fails, while 0 and 20 pass.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(0U, 1641600U)]
        public Nullable<uint> SessionTimeout { get; set; }

        /// <summary>
        /// Same range as SessionTimeout, except that Validate also lets 1 through, so only 2 to 19
        /// are rejected.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(0U, 1641600U)]
        public Nullable<uint> SessionLogoffTimeout { get; set; }

        [Parameter(Mandatory = false)]
        public Nullable<AllowURLAndMailRedirection> AllowURLAndMailRedirection { get; set; }

        [Parameter(Mandatory = false)]
        public Nullable<bool> SupportShellURLNamespaceObjects { get; set; }

        /// <summary>
        /// Cannot be combined with PreferredPAObj. When set, UpdateObject stores 0 as the preferred
        /// PA id.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter AutoPreferredPA { get; set; }

        [Parameter(Mandatory = false)]
        [HiddenInREST]
        public PA PreferredPAObj { get; set; }

        /// <summary>
        /// Has no Parameter attribute. UpdateObject fills it from AutoPreferredPA or PreferredPAObj
        /// before writing it to the agent settings.
        /// </summary>
        public Nullable<uint> PreferredPAId { get; set; }

        [Parameter(Mandatory = false)]
        public Nullable<bool> AllowRemoteExec { get; set; }

        [Parameter(Mandatory = false)]
        public Nullable<bool> EnableAppMonitoring { get; set; }

        [Parameter(Mandatory = false)]
        public Nullable<bool> UseRemoteApps { get; set; }

        [Parameter(Mandatory = false)]
        public Nullable<bool> AllowFileTransfer { get; set; }

        /// <summary>
        /// Turns only the Enabled bit of the current drag-and-drop mode on or off and keeps the
        /// other bits.
        /// </summary>
        [Parameter(Mandatory = false, DontShow = true)]
        [Obsolete("Use -DragAndDropMode instead")]
        [Rest(DontShow = true)]
        public Nullable<bool> AllowDragAndDrop { get; set; }

        /// <summary>
        /// The setter is internal, so it can only be assigned from this assembly. UpdateObject
        /// applies it after AllowDragAndDrop, so it wins if both are given.
        /// </summary>
        [Parameter(Mandatory = false, DontShow = true)]
        public Nullable<DragAndDropModeValues> DragAndDropMode { get; internal set; }

        [Parameter(Mandatory = false)]
        public Nullable<PrnNameFormat> PrinterNameFormat { get; set; }
        [Parameter(Mandatory = false)]
        public Nullable<bool> RemoveClientNameFromPrinterName { get; set; }
        [Parameter(Mandatory = false)]
        public Nullable<bool> RemoveSessionNumberFromPrinterName { get; set; }

        [Parameter(Mandatory = false)]
        public Nullable<UPDMode> UPDMode { get; set; }
        [Parameter(Mandatory = false)]
        public Nullable<UPDRoamingMode> UPDRoamingMode { get; set; }
        /// <summary>
        /// An empty string counts as "not given", in UpdateObject as well as in Validate.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength(0, 255)]
        public string UPDiskPath { get; set; }
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1, 9999)]
        public Nullable<uint> MaxUserProfileDiskSizeGB { get; set; }
        /// <summary>
        /// For the four path arrays, a null or empty array counts as "not given". Only the list
        /// that matches the group's roaming mode is accepted.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] IncludeFolderPath { get; set; }
        [Parameter(Mandatory = false)]
        public string[] IncludeFilePath { get; set; }
        [Parameter(Mandatory = false)]
        public string[] ExcludeFolderPath { get; set; }
        [Parameter(Mandatory = false)]
        public string[] ExcludeFilePath { get; set; }

        [Parameter(Mandatory = false)]
        public Nullable<bool> RestrictDesktopAccess { get; set; }

        /// <summary>
        /// Accepted only when the group's RestrictDesktopAccess is true after this call's own
        /// change to it is applied.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] RestrictedUsers { get; set; }

        /// <summary>
        /// Names the parameter set used when the arguments do not pick one.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Name";
        }

        #region Update Properties
        /// <summary>
        /// Merges every supplied value into model and returns false only when model is null. It
        /// throws RASOperationException when a combination is invalid against the merged state.
        /// Some of these checks run after earlier values are already assigned.
        /// </summary>
        public override bool UpdateObject(RDSGroup model)
        {
            #region Consts

            // Each flag records whether any value in one settings category was changed. The flags
            // are read only by the warnings at the end.
            bool anyAgentSetting = false;
            bool anyPrinterSetting = false;
            bool anyUPDSetting = false;
            bool anyDesktopAccessSetting = false;
            #endregion
            #region General
            if (model == null) return false;

            if (Enabled.HasValue) model.Enabled = (bool)Enabled;
            if (NewName != null) model.Name = NewName;
            if (Description != null) model.Description = Description;

            // UseRASTemplate is applied before the template id and server counts, so the check
            // below sees the new flag.
            if (UseRASTemplate.HasValue) model.UseRASTemplate = (bool)UseRASTemplate;
            if (RASTemplate != null) model.RASTemplateId = RASTemplate.Id;
            if (RASTemplateId.HasValue) model.RASTemplateId = RASTemplateId.Value;

            if (MaxServersFromTemplate.HasValue) model.MaxServersFromTemplate = MaxServersFromTemplate.Value;
            if (ServersToAddPerRequest.HasValue) model.ServersToAddPerRequest = ServersToAddPerRequest.Value;
            // Compares the merged values, not only the arguments. For example, if the group stores
            // MaxServersFromTemplate 3 and only ServersToAddPerRequest 5 is passed, this throws.
            // When the group does not use a template, the check is skipped.
            if(model.UseRASTemplate)
            {
                if(model.ServersToAddPerRequest > model.MaxServersFromTemplate)
                {
                    throw new RASOperationException($"Invalid values -  'ServersToAddPerRequest' [{model.ServersToAddPerRequest}] should be less than or equal to" +
                        $" 'MaxServersFromTemplate' [{model.MaxServersFromTemplate}].", RASErrorCategory.InvalidOperation);
                }
            }
            if (WorkLoadThreshold.HasValue) model.WorkLoadThreshold = WorkLoadThreshold.Value;
            if (WorkLoadToDrain.HasValue) model.WorkLoadToDrain = WorkLoadToDrain.Value;

            if (Description != null) model.Description = Description;

            // The inherit flags are set before the category settings. The warnings below read
            // these merged flags.
            if (InheritDefaultAgentSettings.HasValue) model.InheritDefaultAgentSettings = (bool)InheritDefaultAgentSettings;
            if (InheritDefaultPrinterSettings.HasValue) model.InheritDefaultPrinterSettings = (bool)InheritDefaultPrinterSettings;
            if (InheritDefaultUPDSettings.HasValue) model.InheritDefaultUPDSettings = (bool)InheritDefaultUPDSettings;
            if (InheritDefaultDesktopAccessSettings.HasValue) model.InheritDefaultDesktopAccessSettings = (bool)InheritDefaultDesktopAccessSettings; 
            #endregion
            #region Settings
            // Each agent setting is written through GetDefAgentSettings() and marks
            // anyAgentSetting. Nothing is written when the value is null.
            if (Port.HasValue) { model.RDSDefSettings.GetDefAgentSettings().Port = (uint)Port; anyAgentSetting = true; }
            if (MaxSessions.HasValue) { model.RDSDefSettings.GetDefAgentSettings().MaxSessions = (uint)MaxSessions; anyAgentSetting = true; }
            if (SessionTimeout.HasValue) { model.RDSDefSettings.GetDefAgentSettings().SessionTimeout = (uint)SessionTimeout; anyAgentSetting = true; }
            if (SessionLogoffTimeout.HasValue) { model.RDSDefSettings.GetDefAgentSettings().SessionLogoffTimeout = (uint)SessionLogoffTimeout; anyAgentSetting = true; }
            if (AllowURLAndMailRedirection.HasValue) { model.RDSDefSettings.GetDefAgentSettings().AllowURLAndMailRedirection = (AllowURLAndMailRedirection)AllowURLAndMailRedirection; anyAgentSetting = true; }
            if (SupportShellURLNamespaceObjects.HasValue) { model.RDSDefSettings.GetDefAgentSettings().SupportShellURLNamespaceObjects = (bool)SupportShellURLNamespaceObjects; anyAgentSetting = true; }
            // Checks which names were bound rather than which values were set, so passing both
            // parameters is rejected even if the switch is false.
            if (BoundParameters.Contains("AutoPreferredPA") && BoundParameters.Contains("PreferredPAObj"))
                throw new RASOperationException("Cannot specify AutoPreferredPA and PreferredPAObj at the same time.", RASErrorCategory.InvalidOperation);
            // The SwitchParameter casts to true only when the switch is present. The exclusivity
            // check above means at most one of these two lines assigns PreferredPAId.
            if ((bool)AutoPreferredPA) PreferredPAId = 0;
            if (PreferredPAObj != null) PreferredPAId = PreferredPAObj.Id;
            if (PreferredPAId.HasValue) { model.RDSDefSettings.GetDefAgentSettings().PreferredPAId = (uint)PreferredPAId; anyAgentSetting = true; }
            if (AllowRemoteExec.HasValue) { model.RDSDefSettings.GetDefAgentSettings().AllowRemoteExec = (bool)AllowRemoteExec; anyAgentSetting = true; }
            if (EnableAppMonitoring.HasValue) { model.RDSDefSettings.GetDefAgentSettings().EnableAppMonitoring = (bool)EnableAppMonitoring; anyAgentSetting = true; }
            if (UseRemoteApps.HasValue) { model.RDSDefSettings.GetDefAgentSettings().UseRemoteApps = (bool)UseRemoteApps; anyAgentSetting = true; }
            if (AllowFileTransfer.HasValue) { model.RDSDefSettings.GetDefAgentSettings().AllowFileTransfer = (bool)AllowFileTransfer; anyAgentSetting = true; }
            // Reads the current mode, then ORs in Enabled for true or masks it out for false. For
            // example, a mode holding Enabled plus another flag keeps that other flag when false
            // is passed.
            if (AllowDragAndDrop.HasValue)
            {
                #pragma warning disable CS0618 // This is for backwards compatability only
                model.RDSDefSettings.GetDefAgentSettings().DragAndDropMode =
                    (DragAndDropModeValues)(((bool)AllowDragAndDrop) ?
                    (uint)model.RDSDefSettings.GetDefAgentSettings().DragAndDropMode | (uint)DragAndDropModeValues.Enabled :
                    (uint)model.RDSDefSettings.GetDefAgentSettings().DragAndDropMode & ~(uint)DragAndDropModeValues.Enabled);
                #pragma warning restore CS0618
                anyAgentSetting = true;
            }
            // Replaces the whole mode value, including any bit changed just above.
            if (DragAndDropMode.HasValue) { model.RDSDefSettings.GetDefAgentSettings().DragAndDropMode = (DragAndDropModeValues)DragAndDropMode; anyAgentSetting = true; }

            // Printer settings follow the same pattern and mark anyPrinterSetting.
            if (PrinterNameFormat.HasValue) { model.RDSDefSettings.GetDefPrinterSettings().PrinterNameFormat = (PrnNameFormat)PrinterNameFormat; anyPrinterSetting = true; }
            if (RemoveSessionNumberFromPrinterName.HasValue) { model.RDSDefSettings.GetDefPrinterSettings().RemoveSessionNumberFromPrinterName = (bool)RemoveSessionNumberFromPrinterName; anyPrinterSetting = true; }
            if (RemoveClientNameFromPrinterName.HasValue) { model.RDSDefSettings.GetDefPrinterSettings().RemoveClientNameFromPrinterName = (bool)RemoveClientNameFromPrinterName; anyPrinterSetting = true; }

            // The mode is applied first, so the branch below uses the mode that results from this
            // call.
            if (UPDMode.HasValue) { model.RDSDefSettings.GetDefUPDSettings().UPDMode = (UPDMode)UPDMode; anyUPDSetting = true; }
            // UPD detail settings are accepted only when the merged mode is Enabled. In any other
            // mode, passing any of them throws in the else-if below.
            if (model.RDSDefSettings.GetDefUPDSettings().UPDMode == Core.OutputModels.UPDMode.Enabled)
            {
                // The roaming mode is set before it is tested, so changing the mode and its paths
                // in one call works.
                if (UPDRoamingMode.HasValue) { model.RDSDefSettings.GetDefUPDSettings().RoamingMode = (UPDRoamingMode)UPDRoamingMode; anyUPDSetting = true; }
                if (!string.IsNullOrEmpty(UPDiskPath)) { model.RDSDefSettings.GetDefUPDSettings().DiskPath = UPDiskPath; anyUPDSetting = true; }
                if (MaxUserProfileDiskSizeGB.HasValue) { model.RDSDefSettings.GetDefUPDSettings().MaxUserProfileDiskSizeGB = (uint)MaxUserProfileDiskSizeGB; anyUPDSetting = true; }
                // In Include mode, exclude arrays are rejected. The group's exclude lists are
                // emptied on every update, even when no include paths are passed.
                if (model.RDSDefSettings.GetDefUPDSettings().RoamingMode == Core.OutputModels.UPDRoamingMode.Include)
                {
                    if ((ExcludeFilePath != null && ExcludeFilePath.Length > 0) || (ExcludeFolderPath != null && ExcludeFolderPath.Length > 0))
                        throw new RASOperationException("Cannot update UPD exclude paths - UPD roaming mode is set to: " + model.RDSDefSettings.GetDefUPDSettings().RoamingMode, RASErrorCategory.InvalidOperation);
                    // Replaces the stored list only when the array has items. An empty array
                    // leaves the current include list in place.
                    if (IncludeFilePath != null && IncludeFilePath.Length > 0) { model.RDSDefSettings.GetDefUPDSettings().IncludeFilePath = IncludeFilePath.ToList(); anyUPDSetting = true; }
                    if (IncludeFolderPath != null && IncludeFolderPath.Length > 0) { model.RDSDefSettings.GetDefUPDSettings().IncludeFolderPath = IncludeFolderPath.ToList(); anyUPDSetting = true; }
                    model.RDSDefSettings.GetDefUPDSettings().ExcludeFilePath = new List<string>();
                    model.RDSDefSettings.GetDefUPDSettings().ExcludeFolderPath = new List<string>();
                }
                else
                {
                    if ((IncludeFilePath != null && IncludeFilePath.Length > 0) || (IncludeFolderPath != null && IncludeFolderPath.Length > 0))
                        throw new RASOperationException("Cannot update UPD include paths - UPD roaming mode is set to: " + model.RDSDefSettings.GetDefUPDSettings().RoamingMode, RASErrorCategory.InvalidOperation);
                    if (ExcludeFilePath != null && ExcludeFilePath.Length > 0) { model.RDSDefSettings.GetDefUPDSettings().ExcludeFilePath = ExcludeFilePath.ToList(); anyUPDSetting = true; }
                    if (ExcludeFolderPath != null && ExcludeFolderPath.Length > 0) { model.RDSDefSettings.GetDefUPDSettings().ExcludeFolderPath = ExcludeFolderPath.ToList(); anyUPDSetting = true; }
                    model.RDSDefSettings.GetDefUPDSettings().IncludeFilePath = new List<string>();
                    model.RDSDefSettings.GetDefUPDSettings().IncludeFolderPath = new List<string>();
                }
            }
            else if (UPDRoamingMode.HasValue || !string.IsNullOrEmpty(UPDiskPath) ||
                MaxUserProfileDiskSizeGB.HasValue ||
                (IncludeFilePath?.Length > 0) || (IncludeFolderPath?.Length > 0) ||
                (ExcludeFilePath?.Length > 0) || (ExcludeFolderPath?.Length > 0))
                throw new RASOperationException("Cannot update UPD settings - UPD mode is set to: " + model.RDSDefSettings.GetDefUPDSettings().UPDMode, RASErrorCategory.InvalidOperation);

            // RestrictDesktopAccess is applied before the users check, so passing true together
            // with users succeeds even if access was disabled before.
            if (RestrictDesktopAccess.HasValue) { model.RDSDefSettings.GetDefDASettings().RestrictDesktopAccess = (bool)RestrictDesktopAccess; anyDesktopAccessSetting = true; }
            if (RestrictedUsers != null && RestrictedUsers.Length > 0)
            {
                if (!model.RDSDefSettings.GetDefDASettings().RestrictDesktopAccess)
                    throw new RASOperationException("Cannot update restricted users list - 'RestrictDesktopAccess' is disabled.", RASErrorCategory.InvalidOperation);
                // Replaces the whole user list rather than adding to it.
                model.RDSDefSettings.GetDefDASettings().RestrictedUsers = RestrictedUsers.ToList();
                anyDesktopAccessSetting = true;
            }
            #endregion
            #region Logs
            // Gets the session from the parent process context. It is used only for the warnings
            // below.
            IRemoteSettings currentSession;
            ParentProcess.GetContext().GetSession(out currentSession);

            // Each warning fires when a category was changed but the group's merged inherit flag
            // for it is true.
            if (anyAgentSetting && model.InheritDefaultAgentSettings)
                currentSession.Log("Some properties are not used since their value is inherited from gloabl default agent settings", LogLevel.Warning);
            if (anyPrinterSetting && model.InheritDefaultPrinterSettings)
                currentSession.Log("Some properties are not used since their value is inherited from gloabl default printer settings", LogLevel.Warning);
            if (anyUPDSetting && model.InheritDefaultUPDSettings)
                currentSession.Log("Some properties are not used since their value is inherited from gloabl default UPD settings", LogLevel.Warning);
            if (anyDesktopAccessSetting && model.InheritDefaultDesktopAccessSettings)
                currentSession.Log("Some properties are not used since their value is inherited from gloabl default Desktop Access settings", LogLevel.Warning);
            #endregion
            // Reached only when model was non-null and no check threw.
            return true;
        }

        /// <summary>
        /// Throws "Missing parameters" when none of the listed update values is given. It then
        /// applies the numeric checks that the range attributes cannot express.
        /// </summary>
        public override bool Validate()
        {
            if (!Enabled.HasValue && string.IsNullOrEmpty(NewName) && string.IsNullOrEmpty(Description) && 
                !UseRASTemplate.HasValue && RASTemplate == null && MaxServersFromTemplate == null && ServersToAddPerRequest == null &&
                WorkLoadThreshold == null && WorkLoadToDrain == null && PreferredPAObj == null && PreferredPAId == null && !AutoPreferredPA &&
                InheritDefaultAgentSettings == null && UseRemoteApps == null && AllowFileTransfer == null && EnableAppMonitoring == null && AllowRemoteExec == null &&
                AllowURLAndMailRedirection == null && SupportShellURLNamespaceObjects == null && SessionLogoffTimeout == null && SessionTimeout == null &&
                MaxSessions == null && Port == null && InheritDefaultPrinterSettings == null && PrinterNameFormat == null &&
                RemoveClientNameFromPrinterName == null && RemoveSessionNumberFromPrinterName == null && UPDMode == null && UPDRoamingMode == null &&
                String.IsNullOrEmpty(UPDiskPath) && MaxUserProfileDiskSizeGB == null &&
                (IncludeFolderPath == null || IncludeFolderPath.Length == 0) && (IncludeFilePath == null || IncludeFilePath.Length == 0) &&
                AllowDragAndDrop == null && DragAndDropMode == null &&
                (ExcludeFolderPath == null || ExcludeFolderPath.Length == 0) && (ExcludeFilePath == null || ExcludeFilePath.Length == 0) && InheritDefaultUPDSettings == null &&
                InheritDefaultDesktopAccessSettings == null && RestrictDesktopAccess == null && (RestrictedUsers == null || RestrictedUsers.Length == 0))
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            // Rejects an explicit 0. A null value passes.
            if (MaxServersFromTemplate != null && MaxServersFromTemplate == 0)
                throw new RASOperationException("Invalid value for 'MaxServersFromTemplate' - Should be bigger than zero.", RASErrorCategory.InvalidOperation);

            // Allows 0 or 20 and above. For example, 19 throws.
            if (SessionTimeout != null && SessionTimeout > 0 && SessionTimeout < 20)
                throw new RASOperationException("Cannot validate argument on parameter 'SessionTimeout'. " +
                    "Supply an argument that is between 20 and 1641600, or 0 for Never.", RASErrorCategory.InvalidOperation);
            // Allows 0, 1, or 20 and above. For example, 1 passes and 2 throws.
            if (SessionLogoffTimeout != null && SessionLogoffTimeout > 1 && SessionLogoffTimeout < 20)
                throw new RASOperationException("Cannot validate argument on parameter 'SessionLogoffTimeout'. " +
                    "Supply an argument that is between 20 and 1641600, 0 for Never or 1 for Immediate.", RASErrorCategory.InvalidOperation);

            return true;
        }
        #endregion
    }

    /// <summary>
    /// Runs the update for one invocation, using the bound SetRDSGroupProcModel as InputModel.
    /// </summary>
    public class SetRDSGroupProc : BaseProcess<SetRDSGroupProcModel>
    {
        /// <summary>
        /// Built once per process on the current session. It is used for the template lookup and
        /// for the group update.
        /// </summary>
        private ListsProcessHelper ListsProcessHelper;

        public SetRDSGroupProc(Context context)
            : base(context)
        {
            this.ListsProcessHelper = new ListsProcessHelper(
                this.CurrentSession
            );
        }

        /// <summary>
        /// Resolves the template, checks it, and dispatches the update by parameter set. The result
        /// is always null, and errors are reported by throwing.
        /// </summary>
        protected override object BeginProcess()
        {
            // Looks up the template by id, replacing any template object that was passed in, so
            // the type check below sees the stored template.
            if (InputModel.RASTemplateId != null) InputModel.RASTemplate = (VDITemplate)ListsProcessHelper.GetListObjByID(RASObjects.VDITemplate, (uint)InputModel.RASTemplateId, false);
            if (InputModel.RASTemplate != null)
            {
                // Rejects any template whose type is not RDSH before the group is touched.
                if (!(InputModel.RASTemplate.TemplateType == VDITemplateType.RDSH))
                    throw new RASOperationException("Only RAS RDSH Templates can be used in RDS Groups", RASErrorCategory.InvalidOperation);
            }
            // Each branch hands the whole model to the helper and identifies the group in a
            // different way. An unknown set name throws InvalidArgument.
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    ListsProcessHelper.UpdateRASObjByName(InputModel, RASObjects.RDSGroup, InputModel.SiteId, InputModel.Name, true);
                    break;
                case "Id":
                    ListsProcessHelper.UpdateRASObjByID(InputModel, RASObjects.RDSGroup, InputModel.Id, true);
                    break;
                case "InputObject":
                    // Only the piped object's Id is used. Its other property values are not
                    // applied.
                    ListsProcessHelper.UpdateRASObjByID(InputModel, RASObjects.RDSGroup, InputModel.InputObject.Id, true);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
            return null;
        }
    }
}
