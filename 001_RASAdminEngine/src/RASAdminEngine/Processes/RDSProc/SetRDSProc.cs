/*
 * Edits an existing RDS server entry. SetRDSProcModel holds optional changes, each nullable or an
 * array, so that an absent value leaves the server's setting alone. Its Validate rejects a call
 * that supplies nothing or gives out-of-range timeouts. Its UpdateObject copies the supplied
 * values onto an RDS model, enforces the UPD and desktop-access rules, and logs warnings when a
 * changed setting is masked by an inherited default. SetRDSProc finds the target by server name
 * and site, by Id, or by a piped RDS object, and passes the input model to ListsProcessHelper to
 * apply the update.
 */
using System;
using System.Management.Automation;
using System.Linq;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RDSProc
{
    /// <summary>
    /// Three parameter sets pick the target: Server (name plus optional SiteId), Id, and
    /// InputObject from the pipeline. Every parameter with no ParameterSetName belongs to all three
    /// sets.
    /// </summary>
    public class SetRDSProcModel : BaseInputModel<RASAdminEngine.Core.OutputModels.RDS>
    {
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Server")]
        [RASAdminEngine.Core.Attributes.ValidateLength(1, 255)]
        [HiddenInREST]
        public string Server { get; set; }

        /// <summary>
        /// When SiteId is not bound, it stays 0 and is passed on as is to UpdateRASObjByName.
        /// </summary>
        [Parameter(Mandatory = false, Position = 1, ParameterSetName = "Server")]
        [RASAdminEngine.Core.Attributes.ValidateRange(1, uint.MaxValue)]
        [HiddenInREST]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Id")]
        [RASAdminEngine.Core.Attributes.ValidateRange(1, uint.MaxValue)]
        [HiddenInREST]
        public uint Id { get; set; }

        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "InputObject", ValueFromPipeline = true)]
        public RASAdminEngine.Core.OutputModels.RDS InputObject { get; set; }

        [Parameter(Mandatory = false)]
        [Alias("Enable")]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [RASAdminEngine.Core.Attributes.ValidateLength(1, 255)]
        public string NewServer { get; set; }

        [Parameter(Mandatory = false)]
        [RASAdminEngine.Core.Attributes.ValidateLength(0, 255)]
        public string Description { get; set; }

        [Parameter(Mandatory = false)]
        [RASAdminEngine.Core.Attributes.ValidateLength(0, 255)]
        public string DirectAddress { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultAgentSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultPrinterSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultUPDSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultDesktopAccessSettings { get; set; }

        [Parameter(Mandatory = false)]
        [RASAdminEngine.Core.Attributes.ValidateRange(1, 65535)]
        public uint? Port { get; set; }

        [Parameter(Mandatory = false)]
        [RASAdminEngine.Core.Attributes.ValidateRange(1, 1000)]
        public uint? MaxSessions { get; set; }

        /// <summary>
        /// The attribute allows 0..1641600; Validate further rejects 1..19.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASAdminEngine.Core.Attributes.ValidateRange(0, 1641600)]
        public uint? SessionTimeout { get; set; }

        /// <summary>
        /// The attribute allows 0..1641600; Validate further rejects 2..19, so 0 and 1 are still
        /// accepted.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASAdminEngine.Core.Attributes.ValidateRange(0, 1641600)]
        public uint? SessionLogoffTimeout { get; set; }

        [Parameter(Mandatory = false)]
        public AllowURLAndMailRedirection? AllowURLAndMailRedirection { get; set; }

        [Parameter(Mandatory = false)]
        public bool? SupportShellURLNamespaceObjects { get; set; }
       
        [Parameter(Mandatory = false)]
        public bool? AllowRemoteExec { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableAppMonitoring { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseRemoteApps { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowFileTransfer { get; set; }

        /// <summary>
        /// This parameter is hidden from both PowerShell and REST, and it changes only the lowest
        /// bit of DragAndDropMode (see UpdateObject).
        /// </summary>
        [Parameter(Mandatory = false, DontShow = true)]
        [Obsolete("Use -DragAndDropMode instead")]
        [Rest(DontShow = true)]
        public bool? AllowDragAndDrop { get; set; }

        [Parameter(Mandatory = false)]
        public DragAndDropModeValues? DragAndDropMode { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnablePrinting { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableTWAIN { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableWIA { get; set; }

        [Parameter(Mandatory = false)]
        public RASAdminEngine.Core.PrnNameFormat? PrinterNameFormat { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RemoveClientNameFromPrinterName { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RemoveSessionNumberFromPrinterName { get; set; }

        /// <summary>
        /// Cannot be combined with PreferredPAObj or PreferredPAId; both UpdateObject and Validate
        /// enforce this.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter AutoPreferredPA { get; set; }

        /// <summary>
        /// Hidden in REST, so REST callers set the preferred PA through PreferredPAId instead.
        /// </summary>
        [Parameter(Mandatory = false)]
        [HiddenInREST]
        public RASAdminEngine.Core.OutputModels.PA PreferredPAObj { get; set; }

        [Parameter(Mandatory = false)]
        public uint? PreferredPAId { get; set; }

        [Parameter(Mandatory = false)]
        public RASAdminEngine.Core.OutputModels.UPDMode? UPDMode { get; set; }

        [Parameter(Mandatory = false)]
        public RASAdminEngine.Core.OutputModels.UPDRoamingMode? UPDRoamingMode { get; set; }

        [Parameter(Mandatory = false)]
        [RASAdminEngine.Core.Attributes.ValidateLength(0, 255)]
        public string UPDiskPath { get; set; }

        [Parameter(Mandatory = false)]
        [RASAdminEngine.Core.Attributes.ValidateRange(1, 9999)]
        public uint? MaxUserProfileDiskSizeGB { get; set; }

        /// <summary>
        /// For this and the other path arrays, an empty array counts as not supplied, so a list
        /// cannot be cleared by passing an empty array.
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
        public bool? RestrictDesktopAccess { get; set; }

        [Parameter(Mandatory = false)]
        public string[] RestrictedUsers { get; set; }

        /// <summary>
        /// A call with none of the other sets' parameters targets the RDS by server name.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Server";
        }

        /// <summary>
        /// Applies each supplied value in a fixed order, so later steps see the values written by
        /// earlier ones. It throws RASOperationException on conflicting UPD or desktop-access
        /// input, and returns true even when model is null.
        /// </summary>
        public override bool UpdateObject(RASAdminEngine.Core.OutputModels.RDS model)
        {
            // These flags record which settings group received a change; they are read only by the
            // inheritance warnings at the end.
            bool updateAgentSettingsRequired = false;
            bool updatePrinterSettingsRequired = false;
            bool updateUPDSettingsRequired = false;
            bool updateDesktopAccessSettingsRequired = false;
            IRemoteSettings session;

            if (model != null)
            {
                if (Enabled.HasValue)
                {
                    model.Enabled = Enabled.Value;
                }

                // A direct address that mirrored the old server name follows the rename. For
                // example, Server "rds1" with DirectAddress "rds1" and NewServer "rds2" makes both
                // "rds2", while a DirectAddress of "other" is left alone.
                if (NewServer != null)
                {
                    if (model.Server == model.DirectAddress)
                    {
                        model.DirectAddress = NewServer;
                    }

                    model.Server = NewServer;
                }

                // This runs after the rename, so an explicit DirectAddress overrides the one that
                // followed NewServer.
                if (DirectAddress != null)
                {
                    model.DirectAddress = DirectAddress;
                }

                // Checked against null only, so an empty string clears the description here.
                if (Description != null)
                {
                    model.Description = Description;
                }

                // The Inherit* switches set no update flag themselves; their model values are only
                // read by the warnings below.
                if (InheritDefaultAgentSettings != null)
                {
                    model.InheritDefaultAgentSettings = InheritDefaultAgentSettings.Value;
                }

                if (InheritDefaultPrinterSettings != null)
                {
                    model.InheritDefaultPrinterSettings = InheritDefaultPrinterSettings.Value;
                }

                if (InheritDefaultUPDSettings != null)
                {
                    model.InheritDefaultUPDSettings = InheritDefaultUPDSettings.Value;
                }

                if (InheritDefaultDesktopAccessSettings != null)
                {
                    model.InheritDefaultDesktopAccessSettings = InheritDefaultDesktopAccessSettings.Value;
                }

                // Port through DragAndDropMode and the preferred PA all belong to the agent
                // settings group.
                if (Port != null)
                {
                    model.Port = Port.Value;
                    updateAgentSettingsRequired = true;
                }

                if (MaxSessions != null)
                {
                    model.MaxSessions = MaxSessions.Value;
                    updateAgentSettingsRequired = true;
                }

                if (SessionTimeout != null)
                {
                    model.SessionTimeout = SessionTimeout.Value;
                    updateAgentSettingsRequired = true;
                }

                if (SessionLogoffTimeout != null)
                {
                    model.SessionLogoffTimeout = SessionLogoffTimeout.Value;
                    updateAgentSettingsRequired = true;
                }

                if (AllowURLAndMailRedirection != null)
                {
                    model.AllowURLAndMailRedirection = AllowURLAndMailRedirection.Value;
                    updateAgentSettingsRequired = true;
                }

                if (SupportShellURLNamespaceObjects != null)
                {
                    model.SupportShellURLNamespaceObjects = SupportShellURLNamespaceObjects.Value;
                    updateAgentSettingsRequired = true;
                }

                if (AllowRemoteExec != null)
                {
                    model.AllowRemoteExec = AllowRemoteExec.Value;
                    updateAgentSettingsRequired = true;
                }

                if (EnableAppMonitoring != null)
                {
                    model.EnableAppMonitoring = EnableAppMonitoring.Value;
                    updateAgentSettingsRequired = true;
                }

                if (UseRemoteApps != null)
                {
                    model.UseRemoteApps = UseRemoteApps.Value;
                    updateAgentSettingsRequired = true;
                }

                if (AllowFileTransfer != null)
                {
                    model.AllowFileTransfer = AllowFileTransfer.Value;
                    updateAgentSettingsRequired = true;
                }

                if (AllowDragAndDrop != null)
                {
                    // Sets or clears bit value 1 and keeps the other bits. For example, mode 2
                    // with true gives 3, and mode 3 with false gives 2.
                    model.DragAndDropMode = (DragAndDropModeValues)(uint)(AllowDragAndDrop.Value ? (uint)(model.DragAndDropMode) | 1 : (uint)(model.DragAndDropMode) & ~1);
                    updateAgentSettingsRequired = true;
                }

                // Applied after AllowDragAndDrop, so an explicit mode wins when both are given.
                if (DragAndDropMode != null)
                {
                    model.DragAndDropMode = DragAndDropMode.Value;
                    updateAgentSettingsRequired = true;
                }

                // This checks bound parameters, not values, so an explicitly passed switch
                // conflicts even when PreferredPAObj is null.
                if (BoundParameters.Contains(nameof(AutoPreferredPA)) && BoundParameters.Contains(nameof(PreferredPAObj)))
                {
                    throw new RASOperationException($"Cannot specify {nameof(AutoPreferredPA)} and {nameof(PreferredPAObj)} at the same time.", RASErrorCategory.InvalidOperation);
                }

                // AutoPreferredPA writes 0. Object and Id are then applied in turn, so if both
                // PreferredPAObj and PreferredPAId are given, the Id wins.
                if (AutoPreferredPA) 
                {
                    model.PreferredPAId = 0;
                    updateAgentSettingsRequired = true;
                }

                if (PreferredPAObj != null)
                {
                    model.PreferredPAId = PreferredPAObj.Id;
                    updateAgentSettingsRequired = true;
                }

                if (PreferredPAId != null)
                {
                    model.PreferredPAId = PreferredPAId.Value;
                    updateAgentSettingsRequired = true;
                }

                // Printing, TWAIN, WIA and the printer-name options form the printer settings
                // group.
                if (EnablePrinting != null)
                {
                    model.EnablePrinting = EnablePrinting.Value;
                    updatePrinterSettingsRequired = true;
                }

                if (EnableTWAIN != null)
                {
                    model.EnableTWAIN = EnableTWAIN.Value;
                    updatePrinterSettingsRequired = true;
                }

                if (EnableWIA != null)
                {
                    model.EnableWIA = EnableWIA.Value;
                    updatePrinterSettingsRequired = true;
                }

                if (PrinterNameFormat != null)
                {
                    model.PrinterNameFormat = PrinterNameFormat.Value;
                    updatePrinterSettingsRequired = true;
                }

                if (RemoveSessionNumberFromPrinterName != null)
                {
                    model.RemoveSessionNumberFromPrinterName = RemoveSessionNumberFromPrinterName.Value;
                    updatePrinterSettingsRequired = true;
                }

                if (RemoveClientNameFromPrinterName != null)
                {
                    model.RemoveClientNameFromPrinterName = RemoveClientNameFromPrinterName.Value;
                    updatePrinterSettingsRequired = true;
                }

                // UPDMode is applied before the check below reads model.UPDMode, so a single call
                // can enable UPD and configure it.
                if (UPDMode != null)
                {
                    model.UPDMode = UPDMode.Value;
                    updateUPDSettingsRequired = true;
                }

                // The existing or new mode decides the branch. For example, a server already
                // Enabled accepts UPDiskPath without UPDMode being passed.
                if (model.UPDMode == RASAdminEngine.Core.OutputModels.UPDMode.Enabled)
                {
                    if (UPDRoamingMode != null)
                    {
                        model.RoamingMode = UPDRoamingMode.Value;
                        updateUPDSettingsRequired = true;
                    }

                    if (!string.IsNullOrEmpty(UPDiskPath))
                    {
                        model.DiskPath = UPDiskPath;
                        updateUPDSettingsRequired = true;
                    }

                    if(MaxUserProfileDiskSizeGB != null)
                    {
                        model.MaxUserProfileDiskSizeGB = MaxUserProfileDiskSizeGB.Value;
                        updateUPDSettingsRequired = true;
                    }

                    // RoamingMode may have just been changed above, so the include/exclude rules
                    // follow the new mode.
                    if (model.RoamingMode == RASAdminEngine.Core.OutputModels.UPDRoamingMode.Include)
                    {
                        // In Include mode, any exclude path is rejected before any list is
                        // written.
                        if ((ExcludeFilePath != null && ExcludeFilePath.Length != 0) ||
                            ((ExcludeFolderPath != null && ExcludeFolderPath.Length != 0)))
                        {
                            throw new RASOperationException("Cannot update UPD exclude paths - UPD roaming mode is set to: " + model.RoamingMode, RASErrorCategory.InvalidOperation);
                        }

                        if (IncludeFilePath != null && IncludeFilePath.Length != 0)
                        {
                            model.IncludeFilePath = IncludeFilePath.ToList();
                            updateUPDSettingsRequired = true;
                        }

                        if (IncludeFolderPath != null && IncludeFolderPath.Length != 0)
                        {
                            model.IncludeFolderPath = IncludeFolderPath.ToList();
                            updateUPDSettingsRequired = true;
                        }

                        // In Include mode, the exclude lists are emptied on every call that
                        // reaches this branch, even one that changes no UPD parameter.
                        model.ExcludeFilePath = new System.Collections.Generic.List<string>();
                        model.ExcludeFolderPath = new System.Collections.Generic.List<string>();
                    }
                    else
                    {
                        // Any roaming mode other than Include is handled with the exclude rules,
                        // and include paths are rejected here.
                        if ((IncludeFilePath != null && IncludeFilePath.Length != 0) ||
                           ((IncludeFolderPath != null && IncludeFolderPath.Length != 0)))
                        {
                            throw new RASOperationException("Cannot update UPD include paths - UPD roaming mode is set to: " + model.RoamingMode, RASErrorCategory.InvalidOperation);
                        }

                        if (ExcludeFilePath != null && ExcludeFilePath.Length != 0)
                        {
                            model.ExcludeFilePath = ExcludeFilePath.ToList();
                            updateUPDSettingsRequired = true;
                        }

                        if (ExcludeFolderPath != null && ExcludeFolderPath.Length != 0)
                        {
                            model.ExcludeFolderPath = ExcludeFolderPath.ToList();
                            updateUPDSettingsRequired = true;
                        }

                        // Likewise, in exclude mode both include lists are emptied every time.
                        model.IncludeFilePath = new System.Collections.Generic.List<string>();
                        model.IncludeFolderPath = new System.Collections.Generic.List<string>();
                    }
                }
                else
                {
                    // With UPD not Enabled, the mode itself may still be set, but any other UPD
                    // detail throws.
                    if (UPDRoamingMode != null || !string.IsNullOrEmpty(UPDiskPath) ||
                        MaxUserProfileDiskSizeGB != null || (IncludeFilePath != null && IncludeFilePath.Length != 0) ||
                        (IncludeFolderPath != null && IncludeFolderPath.Length != 0) || (ExcludeFilePath != null && ExcludeFilePath.Length != 0) ||
                        (ExcludeFolderPath != null && ExcludeFolderPath.Length != 0))
                    {
                        throw new RASOperationException("Cannot update UPD settings - UPD mode is set to: " + model.UPDMode, RASErrorCategory.InvalidOperation);
                    }
                }

                if (RestrictDesktopAccess != null)
                {
                    model.RestrictDesktopAccess = RestrictDesktopAccess.Value;
                    updateDesktopAccessSettingsRequired = true;
                }

                // This is checked against the model after RestrictDesktopAccess above, so enabling
                // restriction and listing users works in one call; passing false together with
                // users throws.
                if (RestrictedUsers != null && RestrictedUsers.Length != 0)
                {
                    if(!model.RestrictDesktopAccess)
                    {
                        throw new RASOperationException("Cannot update restricted users list - 'RestrictDesktopAccess' is disabled.", RASErrorCategory.InvalidOperation);
                    }
                    model.RestrictedUsers = RestrictedUsers.ToList();
                    updateDesktopAccessSettingsRequired = true;
                }

                // The session used for warnings comes from the parent process's context.
                ParentProcess.GetContext().GetSession(out session);
                // The warnings read the model's inherit flag after this call's changes. For
                // example, Port = 3390 with InheritDefaultAgentSettings = true logs the warning
                // but keeps the new port on the model.
                if (updateAgentSettingsRequired && model.InheritDefaultAgentSettings)
                {
                    session.Log("Some properties are not used since their value is inherited from RDS default agent settings", LogLevel.Warning);
                }

                if (updatePrinterSettingsRequired && model.InheritDefaultPrinterSettings)
                {
                    session.Log("Some properties are not used since their value is inherited from RDS default printer settings", LogLevel.Warning);
                }

                if (updateUPDSettingsRequired && model.InheritDefaultUPDSettings)
                {
                    session.Log("Some properties are not used since their value is inherited from RDS default UPD settings", LogLevel.Warning);
                }

                if (updateDesktopAccessSettingsRequired && model.InheritDefaultDesktopAccessSettings)
                {
                    session.Log("Some properties are not used since their value is inherited from RDS default Desktop Access settings", LogLevel.Warning);
                }
            }
            // Conflicts are reported by exceptions, not by a false return.
            return true;
        }

        /// <summary>
        /// Runs the cross-field checks that the attributes cannot express.
        /// </summary>
        public override bool Validate()
        {
            // Rejects a call that names a target but changes nothing. Strings count only when
            // non-empty, so a call whose only change is an empty Description or DirectAddress ends
            // here too.
            if (Enabled == null && InheritDefaultAgentSettings == null &&
                        EnableWIA == null && EnableTWAIN == null && EnablePrinting == null && UseRemoteApps == null && AllowFileTransfer == null && EnableAppMonitoring == null && AllowRemoteExec == null && AllowURLAndMailRedirection == null && SupportShellURLNamespaceObjects == null &&
                        SessionLogoffTimeout == null && SessionTimeout == null && MaxSessions == null &&
                        Port == null && string.IsNullOrEmpty(NewServer) && string.IsNullOrEmpty(Description) && string.IsNullOrEmpty(DirectAddress) && PreferredPAObj == null && PreferredPAId == null &&
                        InheritDefaultPrinterSettings == null && PrinterNameFormat == null && RemoveClientNameFromPrinterName == null && RemoveSessionNumberFromPrinterName == null &&
                        UPDMode == null && UPDRoamingMode == null && string.IsNullOrEmpty(UPDiskPath) && MaxUserProfileDiskSizeGB == null && (IncludeFolderPath == null || IncludeFolderPath.Length == 0) && (IncludeFilePath == null || IncludeFilePath.Length == 0) && AllowDragAndDrop == null && DragAndDropMode == null && (ExcludeFolderPath == null || ExcludeFolderPath.Length == 0) && (ExcludeFilePath == null || ExcludeFilePath.Length == 0) && InheritDefaultUPDSettings == null &&
                        InheritDefaultDesktopAccessSettings == null && RestrictDesktopAccess == null && (RestrictedUsers == null || RestrictedUsers.Length == 0) && !AutoPreferredPA)
            {
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            }

            // 0 is allowed and 20 or more is allowed. For example, SessionTimeout = 15 throws,
            // while 0 and 20 pass.
            if (SessionTimeout != null && SessionTimeout > 0 && SessionTimeout < 20)
            {
                throw new RASOperationException("Cannot validate argument on parameter 'SessionTimeout'. Supply an argument that is between 20 and 1641600, or 0 for Never.", RASErrorCategory.InvalidOperation);
            }

            // 0 and 1 both pass, and only 2..19 throws. For example, 1 is kept while 5 is refused.
            if (SessionLogoffTimeout != null && SessionLogoffTimeout > 1 && SessionLogoffTimeout < 20)
            {
                throw new RASOperationException("Cannot validate argument on parameter 'SessionLogoffTimeout'. Supply an argument that is between 20 and 1641600, 0 for Never or 1 for Immediate.", RASErrorCategory.InvalidOperation);
            }

            // Unlike the bound-parameter check in UpdateObject, this one compares values and also
            // covers PreferredPAId.
            if (AutoPreferredPA && (PreferredPAObj != null || PreferredPAId != null))
            {
                throw new RASOperationException("Cannot update preferred PA. Either choose to set it to 'Automatically' or else set it to an existing PA but cannot be passed both at once.", RASErrorCategory.InvalidOperation);
            }
            return true;
        }
    }

    /// <summary>
    /// Carries out Set-RDS by choosing the lookup that matches the parameter set.
    /// </summary>
    public class SetRDSProc : BaseProcess<SetRDSProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;

        public SetRDSProc(Context context) : base(context)
        {
            // The helper is bound to the session that exists when this process is built.
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override dynamic BeginProcess()
        {
            // InputModel.ParameterSetName selects the lookup path.
            switch (InputModel.ParameterSetName)
            {
                case "Server":
                    // Looks the RDS up by name within SiteId, passing the whole input model, which
                    // carries the UpdateObject edits.
                    ListsProcessHelper.UpdateRASObjByName(InputModel, RASObjects.RDS, InputModel.SiteId, InputModel.Server, true);
                    break;

                case "Id":
                    ListsProcessHelper.UpdateRASObjByID(InputModel, RASObjects.RDS, InputModel.Id, true);
                    break;

                case "InputObject":
                    // A piped RDS object is used only for its Id; its other properties are not
                    // copied.
                    ListsProcessHelper.UpdateRASObjByID(InputModel, RASObjects.RDS, InputModel.InputObject.Id, true);
                    break;

                default:
                    // Reached only for a set name other than the three handled above.
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            // The command returns no output object.
            return null;
        }
    }
}
