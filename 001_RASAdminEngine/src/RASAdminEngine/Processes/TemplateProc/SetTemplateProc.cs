/*
 * Updates a template from cmdlet-style parameters. SetTemplateProc takes its table ID from
 * ObjType, finds the template by name, ID or piped object, and hands it together with the input
 * model to VDIProcessHelper.UpdateVDITemplateObj. SetTemplateProcModel.UpdateObject patches only
 * the parameters given, section by section. When a section such as Advanced Azure or Preparation
 * is absent on the template and values for it were passed, those values are skipped and a verbose
 * message is logged instead. ValidateInputModel rejects a resource group for AVD templates before
 * the base validation runs.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System;
using System.Linq;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using System.Security;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.TemplateProc
{
    public class SetTemplateProcModel : ListObjInputModel<Core.OutputModels.Template.Template>
    {
        /// <summary>
        /// Mandatory first positional parameter of the Name set; the RASOptions attribute links it
        /// to NewName.
        /// </summary>
        [Parameter(ParameterSetName = Param_Name, Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true, AlternativeNameFor = nameof(NewName))]
        public string Name { get; set; }

        /// <summary>
        /// Optional in the Name set and defaults to 0 when omitted; BeginProcess passes it to the
        /// name lookup.
        /// </summary>
        [Parameter(ParameterSetName = Param_Name, Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;

        [Parameter(ParameterSetName = Param_ID, Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        /// <summary>
        /// Pipeline input for the InputObject set. The property hides the base member and casts the
        /// stored m_InputObject to Template, so an object of another list type makes the getter
        /// throw InvalidCastException.
        /// </summary>
        [Parameter(ParameterSetName = Param_InputObject, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new Core.OutputModels.Template.Template InputObject { get => (Core.OutputModels.Template.Template)m_InputObject; set => m_InputObject = value; }

        /// <summary>
        /// Required in every set; PreProcess casts it to the table ID used for the lookup, and
        /// ValidateInputModel checks it against AVDTemplate.
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public TemplateObjType ObjType { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NewName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string FolderName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string FolderId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SubFolderName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NativePoolId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NativePoolName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public bool? HWGPU { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string PhysicalHostId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string PhysicalHostName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public bool? UseSeperateNetworkInterface { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Address { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SubnetMask { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string InstanceType { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string DeviceName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public VolumeType VolumeType { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public ulong? Size { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public ulong? MaximumIOPS { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public ulong? Throughput { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string ResourceGroup { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string VMSize { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public DiskType? OSDiskType { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string VirtualNetworkID { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string VirtualNetworkName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SubnetId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SubnetName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string ClusterName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string ClusterId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public Core.OutputModels.Template.ImagePrepTool? ImagePrepTool { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string ComputerName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string OwnerName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Organization { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Domain { get; set; }

        [Parameter(Mandatory = false)]
        [ValidatePassword]
        [Newtonsoft.Json.JsonConverter(typeof(SecureStringConverter))]
        public SecureString DomainPassword { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Administrator { get; set; }

        [Parameter(Mandatory = false)]
        [Newtonsoft.Json.JsonConverter(typeof(SecureStringConverter))]
        [ValidatePassword]
        public SecureString AdminPassword { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string DomainOrgUnit { get; set; }

        [Parameter(Mandatory = false)]
        public Core.OutputModels.HostPool.ProviderSettings.DatastoreSourceType? DatastoreSource { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public string[] DatastoreIDs { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultOptimizationSettings { get; set; }

        /// <summary>
        /// Callers that give no parameter set use the Name set.
        /// </summary>
        public override string DefaultParameterSetName() => Param_Name;

        /// <summary>
        /// Applies the given parameters onto the fetched template and returns false without
        /// touching it when the base update refuses. Strings checked with IsNullOrEmpty ignore an
        /// empty value. Those checked only against null, such as Description and SubFolderName,
        /// accept an empty string and so can clear the field. Nullable switches and enums use ??,
        /// so leaving them out keeps the current value.
        /// </summary>
        public override bool UpdateObject(Core.OutputModels.Template.Template model)
        {
            if (!base.UpdateObject(model))
                return false;

            var session = ParentProcess.GetSession();
            // The warning text is expected to contain "%s", which each skipped section replaces
            // with its own label, for example "Advanced Folder".
            var verboseMsg = model.GetWarningMsg();
            // A rename only happens with a non-empty NewName; Name itself selects the template and
            // is never copied onto it.
            if (!string.IsNullOrEmpty(NewName)) model.Name = NewName;
            if (Description != null) model.Description = Description;

            // No message is logged when the whole Advanced block is missing; only missing
            // sub-sections inside it are reported.
            if (model.Advanced != null)
            {
                if (model.Advanced.Folder != null)
                {
                    if (!string.IsNullOrEmpty(FolderId)) model.Advanced.Folder.FolderId = FolderId;
                    if (!string.IsNullOrEmpty(FolderName)) model.Advanced.Folder.FolderName = FolderName;
                    if (SubFolderName != null) model.Advanced.Folder.SubFolderName = SubFolderName;
                }
                else if (FolderName != null || FolderId != null || SubFolderName != null)
                {
                    session.Log(verboseMsg.Replace("%s", "Advanced Folder"), LogLevel.Verbose);
                }

                if (model.Advanced.NativePool != null)
                {
                    if (!string.IsNullOrEmpty(NativePoolId)) model.Advanced.NativePool.NativePoolId = NativePoolId;
                    if (NativePoolName != null) model.Advanced.NativePool.NativePoolName = NativePoolName;
                    // Leaving HWGPU out keeps the pool's current setting because of the ??
                    // fallback.
                    model.Advanced.NativePool.HWGPU = HWGPU ?? model.Advanced.NativePool.HWGPU;
                }
                else if (NativePoolId != null || NativePoolName != null || HWGPU != null)
                {
                    session.Log(verboseMsg.Replace("%s", "Advanced Native Pool"), LogLevel.Verbose);
                }

                if (model.Advanced.PhysicalHost != null)
                {
                    if (!string.IsNullOrEmpty(PhysicalHostId)) model.Advanced.PhysicalHost.PhysicalHostId = PhysicalHostId;
                    if (PhysicalHostName != null) model.Advanced.PhysicalHost.PhysicalHostName = PhysicalHostName;
                }
                else if (PhysicalHostId != null || PhysicalHostName != null)
                {
                    session.Log(verboseMsg.Replace("%s", "Advanced Physical Host"), LogLevel.Verbose);
                }

                if (model.Advanced.MultipleNIC != null)
                {
                    model.Advanced.MultipleNIC.UseSeperateNetworkInterface = UseSeperateNetworkInterface ?? model.Advanced.MultipleNIC.UseSeperateNetworkInterface;
                    if (!string.IsNullOrEmpty(Address)) model.Advanced.MultipleNIC.Address = Address;
                    if (!string.IsNullOrEmpty(SubnetMask)) model.Advanced.MultipleNIC.SubnetMask = SubnetMask;
                }
                else if (UseSeperateNetworkInterface != null || Address != null || SubnetMask != null)
                {
                    session.Log(verboseMsg.Replace("%s", "Advanced Multiple NIC"), LogLevel.Verbose);
                }

                if (model.Advanced.AWS != null)
                    model.Advanced.AWS.InstanceType = InstanceType ?? model.Advanced.AWS.InstanceType;
                else if (InstanceType != null)
                    session.Log(verboseMsg.Replace("%s", "Advanced AWS"), LogLevel.Verbose);
                if (model.Advanced.Azure != null)
                {
                    if (!string.IsNullOrEmpty(ResourceGroup)) model.Advanced.Azure.ResourceGroup = ResourceGroup;
                    if (!string.IsNullOrEmpty(VMSize)) model.Advanced.Azure.VMSize = VMSize;
                    model.Advanced.Azure.OSDiskType = OSDiskType ?? model.Advanced.Azure.OSDiskType;
                    // The virtual network ID and name change only as a pair, and when one of them
                    // is missing or empty both are left as they were.
                    if (!string.IsNullOrEmpty(VirtualNetworkID) && !string.IsNullOrEmpty(VirtualNetworkName))
                    {
                        model.Advanced.Azure.VirtualNetworkID = VirtualNetworkID;
                        model.Advanced.Azure.VirtualNetworkName = VirtualNetworkName;
                    }
                    // A subnet is applied only with both ID and name. It then replaces the whole
                    // subnet list with that one entry, so for example two stored subnets become
                    // one.
                    if (!string.IsNullOrEmpty(SubnetId) && !string.IsNullOrEmpty(SubnetName))
                    {
                        var subnet = new Core.OutputModels.Template.Subnet
                        {
                            SubnetId = SubnetId,
                            SubnetName = SubnetName
                        };
                        model.Advanced.Azure.m_Subnets.Clear();
                        model.Advanced.Azure.m_Subnets.Add(subnet);
                    }
                }
                else if (ResourceGroup != null || VMSize != null || OSDiskType != null || VirtualNetworkID != null || VirtualNetworkName != null)
                {
                    session.Log(verboseMsg.Replace("%s", "Advanced Azure"), LogLevel.Verbose);
                }

                if (model.Advanced.NutanixPC != null)
                {
                    if (!string.IsNullOrEmpty(ClusterId)) model.Advanced.NutanixPC.ClusterId = ClusterId;
                    if (!string.IsNullOrEmpty(ClusterName)) model.Advanced.NutanixPC.ClusterName = ClusterName;
                    // The same SubnetId and SubnetName parameters also feed Nutanix PC, where each
                    // is applied on its own into the existing Subnet object.
                    if (!string.IsNullOrEmpty(SubnetId)) model.Advanced.NutanixPC.Subnet.SubnetId = SubnetId;
                    if (!string.IsNullOrEmpty(SubnetName)) model.Advanced.NutanixPC.Subnet.SubnetName = SubnetName;
                }
                else if (ClusterId != null || ClusterName != null)
                {
                    session.Log(verboseMsg.Replace("%s", "Advanced Nutanix PC"), LogLevel.Verbose);
                }
            }

            if (model.Distribution != null)
            {
                // DatastoreIDs, when given, replaces the stored list with a copy of the array, and
                // an empty array clears it.
                model.Distribution.DatastoreSource = DatastoreSource ?? model.Distribution.DatastoreSource;
                if (DatastoreIDs != null)
                    model.Distribution.DatastoreIDs = DatastoreIDs.ToList();
            }
            else if (DatastoreSource != null || DatastoreIDs != null)
            {
                session.Log(verboseMsg.Replace("%s", "Distribution"), LogLevel.Verbose);
            }

            if (model.Preparation != null)
            {
                model.Preparation.ImagePrepTool = ImagePrepTool ?? model.Preparation.ImagePrepTool;
                if (!string.IsNullOrEmpty(ComputerName)) model.Preparation.ComputerName = ComputerName;
                if (!string.IsNullOrEmpty(OwnerName)) model.Preparation.OwnerName = OwnerName;
                if (!string.IsNullOrEmpty(Organization)) model.Preparation.Organization = Organization;
                if (!string.IsNullOrEmpty(Domain)) model.Preparation.Domain = Domain;

                // Passwords are stored only in encrypted form through GetEncPassword with the
                // current session; a null or zero-length secure string leaves the stored password
                // unchanged.
                if (DomainPassword != null && DomainPassword.Length > 0)
                    model.Preparation.DomainPassword = model.Preparation.GetEncPassword(ParentProcess.GetSession(), DomainPassword);

                if (!string.IsNullOrEmpty(Administrator)) model.Preparation.Administrator = Administrator;
                if (AdminPassword != null && AdminPassword.Length > 0)
                    model.Preparation.AdminPassword = model.Preparation.GetEncPassword(ParentProcess.GetSession(), AdminPassword);

                // The organizational unit is first passed to TemplatePreparation.SetDomainOU. When
                // that returns false, the update stops with an error carrying its message, and the
                // model keeps its old value.
                if (!string.IsNullOrEmpty(DomainOrgUnit))
                {
                    if (!TemplatePreparation.SetDomainOU(ParentProcess.GetSession(), DomainOrgUnit, out string errMsg))
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_ERROR_SETTING_DOMAINORGUNIT, errMsg);
                    model.Preparation.DomainOrgUnit = DomainOrgUnit;
                }
            }
            else if (ImagePrepTool != null || ComputerName != null || OwnerName != null || Organization != null || Domain != null ||
                     DomainPassword != null || Administrator != null || AdminPassword != null)
            {
                session.Log(verboseMsg.Replace("%s", "Preparation"), LogLevel.Verbose);
            }

            // Applied outside any section check, so it is set even when Advanced, Distribution and
            // Preparation are all absent.
            if (InheritDefaultOptimizationSettings != null)
                model.InheritDefaultOptimizationSettings = InheritDefaultOptimizationSettings;

            return true;
        }

        public override bool ValidateInputModel()
        {
            // Runs before the base validation, so an AVD template with any non-empty ResourceGroup
            // fails here whatever else was passed.
            if (ObjType == TemplateObjType.AVDTemplate && !string.IsNullOrEmpty(ResourceGroup))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_PARAMETER_RESOURCEGROUP_MUST_NOT_BE_SPECIFIED_AVDTEMPLATE);
            }

            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Set", "Template", typeof(SetTemplateProc), typeof(SetTemplateProcModel), APIVersion.v5)]
    public class SetTemplateProc : BaseListObjProc<SetTemplateProcModel, Core.OutputModels.Template.Template>
    {
        private readonly VDIProcessHelper VDIProcessHelper;

        /// <summary>
        /// The table starts as NoTable and is only fixed in PreProcess once ObjType is known.
        /// </summary>
        public SetTemplateProc(IContext context) : base(context, Core.RASObject.NoTable)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override void PreProcess()
        {
            // The cast carries the TemplateObjType value over unchanged, so each template kind
            // must share its number with the matching RASObject table.
            m_TableId = (Core.RASObject)InputModel.ObjType;
        }

        protected override object BeginProcess()
        {
            Core.OutputModels.RASListObj rasBaseObj;
            // Unlike the sub-list processes, the full parameter set name is compared here, with no
            // split at a dash.
            switch (InputModel.ParameterSetName)
            {
                case Param_Name:
                    {
                        rasBaseObj = VDIProcessHelper.GetListObjByName(m_TableId, InputModel.SiteId, InputModel.Name, true);
                        break;
                    }
                case Param_ID:
                case Param_InputObject:
                    {
                        // A piped object's own Id takes precedence over the Id parameter, so both
                        // sets end up with the same ID lookup.
                        var id = InputModel.InputObject != null ? InputModel.InputObject.Id : InputModel.Id;
                        rasBaseObj = VDIProcessHelper.GetListObjByID(m_TableId, id, true);
                        break;
                    }

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // The update is called only when a template was found; a null result from the lookup
            // skips it without an error.
            if (rasBaseObj != null)
                VDIProcessHelper.UpdateVDITemplateObj((Core.RASObject)InputModel.ObjType, InputModel, rasBaseObj, true);

            // The update is done through VDIProcessHelper and no output object is returned.
            return null;
        }
    }
}
