/*
 * Declares the input model for creating an RDS group: its cmdlet parameters, the template-scaling
 * rules in Validate, and UpdateObject, which copies the supplied values onto an RDSGroup. Nullable
 * parameters are written only when given, so anything omitted keeps the value the model already
 * holds. Member ids arrive through m_ValidRDSIds, which NewRDSGroupProc fills from the RDS
 * parameters. The UPD and desktop-access options are checked against the model's resulting mode,
 * and a RASOperationException is thrown when an option does not fit that mode.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RDSProc
{
    using RASAdminEngine.Core.Attributes;

    [Proc(ProcActions.New, "RDSGroup",
        Summary="The New-RASDSRDSGroup cmdlet creates a new RDS Group and returns an HashTable object that represents the new RDS Group.",
        Description="The New-RASDSRDSGroup cmdlet creates a new RDS Group and returns an HashTable object that represents the new RDS Group.",
        Notes= "REST parameters:\r\n" +
        "          Name=[string], " +

        "Site={[UInt32] (id), [string] (name), " +
                    "[RASAdminEngine.Core.OutputModels.Site] (Site Object)}, " +

        "Description=[string], " +

        "UseRASTemplate=[bool] - If set to 'true', RASTemplate can be specified by its id or an object, " +
                                "If set to 'false', RDS Ids should be specified.\r\n" +

        "RASTemplate={[UInt32] (id), " +
                        "[RASAdminEngine.Core.OutputModels.VDITemplate] (RASTemplate Object)}, " +

        "RDS=[IEnumerable<UInt32> (list of RDS Ids), " +
            "RASAdminEngine.Core.OutputModels.RDS[] (a set of RDS Objects)]. Required if 'UseRASTemplate' parameter is set to False.\r\n" +

        "InheritDefaultAgentSettings=[bool]. Default: True. Optional.\r\n" +
        "InheritDefaultPrinterSettings=[bool]. Default: True. Optional.\r\n" +
        "InheritDefaultUPDSettings=[bool]. Default: True. Optional.\r\n" +
        "InheritDefaultDesktopAccessSettings=[bool]. Default: True. Optional.\r\n" +

        "Port=[UInt32] ({1,...,65535})\r\n" +

        "MaxSessions=[UInt32] ({1,...,1000}).\r\n" +

        "SessionTimeout=[UInt32] ({0 - 'IdleTimeout' parameter is ignored}, {1,...,1641600})\r\n" +

        "SessionLogoffTimeout=[UInt32] ({0 - 'IdleLogoffTimeout' parameter is ignored}, " +
                                        "{1,...,1641600})\r\n" +

        "AllowURLAndMailRedirection=[RASAdminEngine.Core.OutputModels.AllowURLAndMailRedirection] ((Deny, None), (Allow, All), " +
                                    "(Allow, Email), (Allow, URL))\r\n" +

        "SupportShellURLNamespaceObjects=[bool]\r\n" +

        "PreferredPAId={[UInt32] (id), PreferredPAObj=(RASAdminEngine.Core.OutputModels.PA)}\r\n" +

        "AllowRemoteExec=[bool]. Default: False.\r\n" +

        "EnableAppMonitoring=[bool]. Default: False.\r\n" +

        "UseRemoteApps=[bool]. Default: False.\r\n" +

        "AllowFileTransfer=[bool]. Default: False.\r\n" +

        "DragAndDropMode=[RASAdminEngine.Core.OutputModels.DragAndDropModeValues]. Default: None (flag: 0).\r\n" +

        "PrinterNameFormat=[RASAdminEngine.Core.PrnNameFormat] ({0 : ClientPrinterAsPrimary}, " +
                                                                "{1 : ServerPrinterAsPrimary}) - Optional parameter. Default: 'ClientPrinterAsPrimary'.\r\n" +

        "RemoveClientNameFromPrinterName=[bool] (true, false} - Optional parameter. Default: False\r\n" +

        "RemoveSessionNumberFromPrinterName=[bool] ({True, False}) - Optional. Default: False.\r\n" +

        "UPDMode=[RASAdminEngine.Core.OutputModels.UpdMode] ({0 : Disabled}, {1 - Enabled})\r\n" +

        "UPDRoamingMode=[RASAdminEngine.Core.OutputModels.UPDRoamingMode] ({0 : Include}, {1 : Exclude})\r\n" +

        "UPDiskPath=[string]\r\n" +

        "MaxUserProfileDiskSizeGB=[UInt32] ({1,...,9999})\r\n" +

        "IncludeFolderPath=[IEnumerable<string>] (in a case of 'include' roaming mode, or if no parameter is specified, default will be used)\r\n" +

        "IncludeFilePath=[IEnumerable<string>] (in a case of 'include' roaming mode, or if no parameter is specified, default will be used)\r\n" +

        "ExcludeFolderPath=[IEnumerable<string>] (in a case of 'exclude' roaming mode or if no parameter is specified, default will be used)\r\n" +

        "ExcludeFilePath=[IEnumerable<string>] (in a case of 'exclude' roaming mode, or if no parameter is specified, default will be used)\r\n" +

        "RestrictDesktopAccess=[bool]\r\n" +

        "RestrictedUsers=[IEnumerable<string>] ('RestrictDesktopAccess' must be enabled)\r\n\r\n" +

        "Examples:\r\n" +

        "Example 1:\r\n"+
		
		"Test-Rest-RASRDSGroup POST /RDSGroup http/1.1 \"Name=SomeNewRDSGroup&RASTemplate=1&UseRASTemplate=True\"\r\n" +
               
        "Example 2:\r\n"+

        "Test-Rest-RASRDSGroup POST /RDSGroup http/1.1 \"Name=SomeNewRDSGroup&Site=1&Description=TestingDesc&UseRASTemplate=False&RDS=1,2,3&MaxServersFromTemplate=5&MaxSessions=500&" +
                                                        "Port=50000&PreferredPAId=1&ServersToAddPerRequest=2&InheritDefaultAgentSettings=False&SessionTimeout=1234&" +
                                                        "SessionLogoffTimeout=504&AllowURLAndMailRedirection=Allow,Email&SupportShellURLNamespaceObjects=True&AllowFileTransfer=False&" +
                                                        "DragAndDropMode=0&InheritDefaultPrinterSettings=False&RemoveClientNameFromPrinterName=False&RemoveSessionNumberFromPrinterName=True&" +
                                                        "PrinterNameFormat=0&InheritDefaultDesktopAccessSettings=False&AllowRemoteExec=True&EnableAppMonitoring=False&" +
                                                        "UseRemoteApps=True&InheritDefaultUPDSettings=False&UPDMode=1&UPDRoamingMode=1&UPDiskPath=OnlyHereAndRoamingMode&" +
                                                        "MaxUserProfileDiskSizeGB=20&IncludeFolderPath=some/folder/path1,some/folder/path2&IncludeFilePath=some/file/path1,some/file/path2&" +
                                                        "ExcludeFolderPath=some/folder/path1,some/folder/path2&ExcludeFilePath=some/file/path1,some/file/path2&RestrictDesktopAccess=True&" +
                                                        "RestrictedUsers=User1,User2,User3,User4\"\r\n\r\n")]
    public class NewRDSGroupProcModel : BaseInputModel<RDSGroup>
    {
        // Holds the ids of the RDS servers to put in the group. UpdateObject merges it into the
        // group's RDSIds, so it has to contain the ids before the model is applied to a group.
        internal List<uint> m_ValidRDSIds;

        // WorkLoadThreshold and the three scaling values below have non-zero defaults (75, 1, 2
        // and 20). UpdateObject copies them only when a RAS template is in use, so they have no
        // effect otherwise.
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 100)]
        public uint WorkLoadThreshold { get; set; } = 75;

        [Parameter(Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        public uint ServersToAddPerRequest { get; set; } = 1;

        // The defaults keep ServersToAddPerRequest (1) at or below MaxServersFromTemplate (2),
        // which Validate requires whenever UseRASTemplate is set.
        [Parameter(Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        public uint MaxServersFromTemplate { get; set; } = 2;

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 100)]
        public uint WorkLoadToDrain { get; set; } = 20;

        // Starting with an empty list lets the process call Add on m_ValidRDSIds and loop over it
        // without a null check.
        public NewRDSGroupProcModel() : base()
        {
            m_ValidRDSIds = new List<uint>();
        }


        [Parameter(Mandatory = true, Position = 0)]
        [ValidateLength(1, 255)]
        public string Name { get; set; }

        [Parameter(Mandatory = false, Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string Description { get; set; }

        // UseRASTemplate chooses between the two ways of filling the group: from a template, or
        // from explicit RDS ids or objects.
        [Parameter(Mandatory = false)]
        public SwitchParameter UseRASTemplate { get; set; }

        [Parameter(Mandatory = false)]
        [HiddenInREST]
        public VDITemplate RASTemplate { get; set; }

        // RASTemplateId is the REST-visible alternative to the RASTemplate object. When both are
        // given, UpdateObject uses the object's Id.
        [Parameter(Mandatory = false)]
        public uint? RASTemplateId { get; set; }

        [Parameter(Mandatory = false)]
        [HiddenInREST]
        public RDS[] RDSObject { get; set; }

        // RDSIds is the id-based counterpart of RDSObject. Both feed m_ValidRDSIds in
        // NewRDSGroupProc.
        [Parameter(Mandatory = false)]
        public List<uint> RDSIds { get; set; }

        // These nullable flags and the settings after them mean "leave unchanged" when null. A
        // value of false is still applied, because UpdateObject tests HasValue, not the value.
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultAgentSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultPrinterSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultUPDSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultDesktopAccessSettings { get; set; }

        // The upper bound is UInt16.MaxValue, so the accepted range is 1 to 65535.
        [Parameter(Mandatory = false)]
        [ValidateRange(1, UInt16.MaxValue)]
        public uint? Port { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 1000)]
        public uint? MaxSessions { get; set; }

        // Zero is allowed for both timeouts, unlike the other numeric settings, which start at 1.
        [Parameter(Mandatory = false)]
        [ValidateRange(0, 1641600)]
        public uint? SessionTimeout { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(0, 1641600)]
        public uint? SessionLogoffTimeout { get; set; }

        [Parameter(Mandatory = false)]
        public AllowURLAndMailRedirection? AllowURLAndMailRedirection { get; set; }

        [Parameter(Mandatory = false)]
        public bool? SupportShellURLNamespaceObjects { get; set; }

        // When both PreferredPAObj and PreferredPAId are given, the object's Id overwrites
        // PreferredPAId inside UpdateObject.
        [Parameter(Mandatory = false)]
        [HiddenInREST]
        public PA PreferredPAObj { get; set; }

        [Parameter(Mandatory = false)]
        public uint? PreferredPAId { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowRemoteExec { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableAppMonitoring { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseRemoteApps { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowFileTransfer { get; set; }

        // AllowDragAndDrop only turns the lowest bit of the existing DragAndDropMode on or off. It
        // is hidden from both the cmdlet help and REST.
        [Parameter(Mandatory = false, DontShow = true)]
        [Rest(DontShow = true)]
        [Obsolete("Use -DragAndDropMode instead")]
        public bool? AllowDragAndDrop { get; set; }

        // DragAndDropMode has an internal setter and is applied after AllowDragAndDrop, so when
        // both are present it replaces the whole value.
        [Parameter(Mandatory = false, DontShow = true)]
        public DragAndDropModeValues? DragAndDropMode { get; internal set; }

        [Parameter(Mandatory = false)]
        public PrnNameFormat? PrinterNameFormat { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RemoveClientNameFromPrinterName { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RemoveSessionNumberFromPrinterName { get; set; }

        [Parameter(Mandatory = false)]
        public UPDMode? UPDMode { get; set; }

        [Parameter(Mandatory = false)]
        public UPDRoamingMode? UPDRoamingMode { get; set; }

        // An empty string passes this check but is then ignored by UpdateObject, which uses only
        // non-empty paths.
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string UPDiskPath { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 9999)]
        public uint? MaxUserProfileDiskSizeGB { get; set; }

        // The four path arrays are applied only when non-empty, and only the pair that matches the
        // resulting roaming mode is accepted.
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

        // A non-empty RestrictedUsers list needs desktop access to be restricted on the model
        // after RestrictDesktopAccess has been applied.
        [Parameter(Mandatory = false)]
        public string[] RestrictedUsers { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }


        // Applies the input to a new or existing RDSGroup in a fixed order. Template and member
        // ids come first, then the inherit flags, then agent, printer, UPD and desktop-access
        // settings. Each later check reads values written earlier in this method, so reordering
        // the blocks changes which combinations are accepted.
        public override bool UpdateObject(RDSGroup model)
        {
            // With no model there is nothing to update, and false is returned before anything else
            // is read.
            if (model == null)
                return false;

            // UseRASTemplate is written on every call, so leaving out the switch sets the group's
            // flag to false.
            model.UseRASTemplate = (bool)this.UseRASTemplate;

            if (Description != null)
                model.Description = Description;

            // The template is applied only when the switch is on and a template was given in one
            // of the two forms. With the switch alone, the template id and scaling values on the
            // model stay as they are.
            if (model.UseRASTemplate && (this.RASTemplate != null || this.RASTemplateId.HasValue))
            {
                if (this.RASTemplate != null)
                    model.RASTemplateId = this.RASTemplate.Id;
                else
                    model.RASTemplateId = this.RASTemplateId.Value;

                // The four scaling values come from the input's defaults unless overridden, so
                // enabling a template always writes all four.
                model.MaxServersFromTemplate = this.MaxServersFromTemplate;
                model.ServersToAddPerRequest = this.ServersToAddPerRequest;
                model.WorkLoadThreshold = this.WorkLoadThreshold;
                model.WorkLoadToDrain = this.WorkLoadToDrain;

            }

            // New ids are added only if missing, so the list stays free of duplicates. For
            // example, a model holding [1, 2] merged with [2, 3, 3] becomes [1, 2, 3], because
            // each Contains check sees ids already added in this loop.
            if (m_ValidRDSIds != null)
            {
                foreach (var rdsId in m_ValidRDSIds)
                {
                    if (!model.RDSIds.Contains(rdsId))
                        model.RDSIds.Add(rdsId);
                }
            }

            // The four inherit flags are plain copies. They do not control whether the default
            // settings below are written, since those are applied whenever given.
            if (this.InheritDefaultAgentSettings.HasValue)
                model.InheritDefaultAgentSettings = (bool)this.InheritDefaultAgentSettings;

            if (this.InheritDefaultPrinterSettings.HasValue)
                model.InheritDefaultPrinterSettings = (bool)this.InheritDefaultPrinterSettings;

            if (this.InheritDefaultUPDSettings.HasValue)
                model.InheritDefaultUPDSettings = (bool)this.InheritDefaultUPDSettings;

            if (this.InheritDefaultDesktopAccessSettings.HasValue)
                model.InheritDefaultDesktopAccessSettings = (bool)this.InheritDefaultDesktopAccessSettings;

            // Each agent setting goes to the object returned by GetDefAgentSettings. Only the
            // values that were supplied are written.
            if (this.Port.HasValue)
                model.RDSDefSettings.GetDefAgentSettings().Port = (uint)this.Port;

            if (MaxSessions.HasValue)
                model.RDSDefSettings.GetDefAgentSettings().MaxSessions = (uint)this.MaxSessions;

            if (SessionTimeout.HasValue)
                model.RDSDefSettings.GetDefAgentSettings().SessionTimeout = (uint)this.SessionTimeout;

            if (SessionLogoffTimeout.HasValue)
                model.RDSDefSettings.GetDefAgentSettings().SessionLogoffTimeout = (uint)this.SessionLogoffTimeout;

            if (AllowURLAndMailRedirection.HasValue)
                model.RDSDefSettings.GetDefAgentSettings().AllowURLAndMailRedirection = (AllowURLAndMailRedirection)this.AllowURLAndMailRedirection;

            if (SupportShellURLNamespaceObjects.HasValue)
                model.RDSDefSettings.GetDefAgentSettings().SupportShellURLNamespaceObjects = (bool)this.SupportShellURLNamespaceObjects;

            // The object form is folded into PreferredPAId on the input itself, so the single
            // check below covers both forms.
            if (this.PreferredPAObj != null)
                this.PreferredPAId = this.PreferredPAObj.Id;

            if (PreferredPAId.HasValue)
                model.RDSDefSettings.GetDefAgentSettings().PreferredPAId = (uint)this.PreferredPAId;

            if (AllowRemoteExec.HasValue)
                model.RDSDefSettings.GetDefAgentSettings().AllowRemoteExec = (bool)this.AllowRemoteExec;

            if (EnableAppMonitoring.HasValue)
                model.RDSDefSettings.GetDefAgentSettings().EnableAppMonitoring = (bool)this.EnableAppMonitoring;

            if (UseRemoteApps.HasValue)
                model.RDSDefSettings.GetDefAgentSettings().UseRemoteApps = (bool)this.UseRemoteApps;


            if (AllowFileTransfer.HasValue)
                model.RDSDefSettings.GetDefAgentSettings().AllowFileTransfer = (bool)this.AllowFileTransfer;

            // The legacy switch edits only bit 1 of the current mode and keeps the other bits.
            // With a current mode of 6, true gives 6 | 1 = 7; with a current mode of 3, false
            // gives 3 & ~1 = 2.
            if (AllowDragAndDrop.HasValue)
            {
                model.RDSDefSettings.GetDefAgentSettings().DragAndDropMode = (DragAndDropModeValues)(AllowDragAndDrop.GetValueOrDefault() ?
                    ((uint)model.RDSDefSettings.GetDefAgentSettings().DragAndDropMode | 1u) : ((uint)model.RDSDefSettings.GetDefAgentSettings().DragAndDropMode & ~1u));
            }

            // This runs after the legacy switch, so an explicit DragAndDropMode replaces the value
            // that the bit edit produced.
            if (DragAndDropMode.HasValue)
                model.RDSDefSettings.GetDefAgentSettings().DragAndDropMode = (DragAndDropModeValues)this.DragAndDropMode;

            // The three printer settings are independent copies onto the default printer settings.
            if (this.PrinterNameFormat.HasValue)
                model.RDSDefSettings.GetDefPrinterSettings().PrinterNameFormat = (PrnNameFormat)this.PrinterNameFormat;

            if (this.RemoveSessionNumberFromPrinterName.HasValue)
                model.RDSDefSettings.GetDefPrinterSettings().RemoveSessionNumberFromPrinterName = (bool)this.RemoveSessionNumberFromPrinterName;

            if (this.RemoveClientNameFromPrinterName.HasValue)
                model.RDSDefSettings.GetDefPrinterSettings().RemoveClientNameFromPrinterName = (bool)this.RemoveClientNameFromPrinterName;

            // UPDMode is applied first because the check below reads the model's mode, not the
            // input's.
            if (this.UPDMode.HasValue)
                model.RDSDefSettings.GetDefUPDSettings().UPDMode = (UPDMode)this.UPDMode;

            // The branch follows the mode the model now has. If the model was already Enabled, UPD
            // options can be applied without passing UPDMode in this call.
            if (model.RDSDefSettings.GetDefUPDSettings().UPDMode == Core.OutputModels.UPDMode.Enabled)
            {
                if (this.UPDRoamingMode.HasValue)
                    model.RDSDefSettings.GetDefUPDSettings().RoamingMode = (UPDRoamingMode)this.UPDRoamingMode;

                if (!string.IsNullOrEmpty(UPDiskPath))
                    model.RDSDefSettings.GetDefUPDSettings().DiskPath = UPDiskPath;

                if (MaxUserProfileDiskSizeGB.HasValue)
                    model.RDSDefSettings.GetDefUPDSettings().MaxUserProfileDiskSizeGB = (uint)this.MaxUserProfileDiskSizeGB;

                // Roaming mode is read back from the model after the optional write above. If the
                // input gave no roaming mode, the model's existing mode decides which path lists
                // are allowed.
                if (model.RDSDefSettings.GetDefUPDSettings().RoamingMode == Core.OutputModels.UPDRoamingMode.Include)
                {
                    // In Include mode, any non-empty exclude path array is rejected before any UPD
                    // path list is changed.
                    if ((ExcludeFilePath != null && ExcludeFilePath.Length > 0) ||
                    (ExcludeFolderPath != null && ExcludeFolderPath.Length > 0))
                        throw new RASOperationException("Cannot update UPD exclude paths - UPD roaming mode is set to: " + model.RDSDefSettings.GetDefUPDSettings().RoamingMode, RASErrorCategory.InvalidOperation);

                    if (IncludeFilePath != null && IncludeFilePath.Length > 0)
                        model.RDSDefSettings.GetDefUPDSettings().IncludeFilePath = new List<string>(IncludeFilePath);

                    if (IncludeFolderPath != null && IncludeFolderPath.Length > 0)
                        model.RDSDefSettings.GetDefUPDSettings().IncludeFolderPath = new List<string>(IncludeFolderPath);

                    // The exclude lists are reset to empty whenever the roaming mode is Include,
                    // even when no include paths were supplied.
                    model.RDSDefSettings.GetDefUPDSettings().ExcludeFilePath = new List<string>();
                    model.RDSDefSettings.GetDefUPDSettings().ExcludeFolderPath = new List<string>();
                }
                else
                {
                    // Any roaming mode other than Include takes this branch, which mirrors the one
                    // above with the roles of include and exclude swapped.
                    if ((IncludeFilePath != null && IncludeFilePath.Length > 0) ||
                    (IncludeFolderPath != null && IncludeFolderPath.Length > 0))
                        throw new RASOperationException("Cannot update UPD include paths - UPD roaming mode is set to: " + model.RDSDefSettings.GetDefUPDSettings().RoamingMode, RASErrorCategory.InvalidOperation);

                    if (ExcludeFilePath != null && ExcludeFilePath.Length > 0)
                        model.RDSDefSettings.GetDefUPDSettings().ExcludeFilePath = new List<string>(ExcludeFilePath);

                    if (ExcludeFolderPath != null && ExcludeFolderPath.Length > 0)
                        model.RDSDefSettings.GetDefUPDSettings().ExcludeFolderPath = new List<string>(ExcludeFolderPath);

                    // The include lists are emptied whenever this branch runs, so only the exclude
                    // lists carry paths.
                    model.RDSDefSettings.GetDefUPDSettings().IncludeFilePath = new List<string>();
                    model.RDSDefSettings.GetDefUPDSettings().IncludeFolderPath = new List<string>();
                }

            }
            else
            {
                // With UPD not enabled, any UPD option, including a non-empty path array or disk
                // path, is rejected instead of being ignored. Empty arrays and empty strings count
                // as not given.
                if (this.UPDRoamingMode.HasValue ||
                    !string.IsNullOrEmpty(UPDiskPath) ||
                    this.MaxUserProfileDiskSizeGB.HasValue ||
                    (IncludeFilePath != null && IncludeFilePath.Length > 0) ||
                    (IncludeFolderPath != null && IncludeFolderPath.Length > 0) ||
                    (ExcludeFilePath != null && ExcludeFilePath.Length > 0) ||
                    (ExcludeFolderPath != null && ExcludeFolderPath.Length > 0))
                {
                    throw new RASOperationException("Cannot update UPD settings - UPD mode is set to: " + model.RDSDefSettings.GetDefUPDSettings().UPDMode, RASErrorCategory.InvalidOperation);
                }
            }

            // RestrictDesktopAccess is written before RestrictedUsers is checked, so passing true
            // together with a user list in the same call is accepted.
            if (this.RestrictDesktopAccess.HasValue)
                model.RDSDefSettings.GetDefDASettings().RestrictDesktopAccess = (bool)this.RestrictDesktopAccess;

            if (RestrictedUsers != null && RestrictedUsers.Length > 0)
            {
                // The check uses the model's flag after the write above. A list given while the
                // flag is false, whether passed in or already on the model, throws.
                if (!model.RDSDefSettings.GetDefDASettings().RestrictDesktopAccess)
                    throw new RASOperationException("Cannot update restricted users list - 'RestrictDesktopAccess' is disabled.", RASErrorCategory.InvalidOperation);

                // The user list is copied into a new List, replacing any users already on the
                // model.
                model.RDSDefSettings.GetDefDASettings().RestrictedUsers = new List<string>(RestrictedUsers);
            }

            return true;
        }

        // Checks how the template parameters fit together and returns true when they do; every
        // failure throws a RASOperationException. Each check applies only when UseRASTemplate is
        // set.
        public override bool Validate()
        {
            // check that RASTemplate object is of type RDSH
            if(UseRASTemplate && RASTemplate != null && RASTemplate.TemplateType != VDITemplateType.RDSH)
                throw new RASOperationException("Only RAS RDSH Templates can be used in RDS Groups", RASErrorCategory.InvalidOperation);

            // A zero MaxServersFromTemplate is rejected here, alongside the range attribute on the
            // property.
            if (UseRASTemplate && MaxServersFromTemplate == 0)
                throw new RASOperationException("Invalid value for 'MaxServersFromTemplate' - Should be bigger than zero.", RASErrorCategory.InvalidOperation);

            // ServersToAddPerRequest may not exceed MaxServersFromTemplate. For example, 2 and 5
            // pass, while 3 with the default of 2 throws and reports both values.
            if (UseRASTemplate && ServersToAddPerRequest > MaxServersFromTemplate)
                throw new RASOperationException($"Invalid values -  " +
                                                $"'ServersToAddPerRequest' [{ServersToAddPerRequest}] should be less than or equal to 'MaxServersFromTemplate' [{MaxServersFromTemplate}].",
                                                RASErrorCategory.InvalidOperation);
            
            return true;
        }
    }
}
