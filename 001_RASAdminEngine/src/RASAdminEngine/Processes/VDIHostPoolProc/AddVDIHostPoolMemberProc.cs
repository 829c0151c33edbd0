/*
 * Adds one member to a VDI host pool and, for host-type members, can then install the guest agent
 * on the affected VMs. The input model carries three things: the pool selector (name plus site,
 * id, or a piped pool object, each with a variant that also requires Username and Password), the
 * member description, and validation that ties the member Type to which of ProviderId, VMId,
 * NativePoolId and VMIds may be given. Its UpdateObject builds a typed member from Type, gives it
 * the pool's next index, rejects mixed member types and duplicates, and appends it. The process
 * first hands the model to the pool-member helper according to the parameter set, then runs the
 * agent install over a list of VM ids, logging each VM's RASException instead of stopping.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Services;
using RASSerializeLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using SwitchParameter = System.Management.Automation.SwitchParameter;

namespace RASAdminEngine.Processes.VDIHostPoolProc
{
    /// <summary>
    /// Input model for adding a member. The pool-selector properties hide base properties and write
    /// into the shared m_Name, m_SiteId, m_Id and m_InputObject fields, which the process reads
    /// directly.
    /// </summary>
    public class AddVDIHostPoolMemberProcModel : ListObjInputModel<VDIHostPool>
    {
        /// <summary>
        /// There are three ways to pick the pool, each paired with a WithCreds variant that makes
        /// Username and Password mandatory. UpdateVDIHostPool switches on these same strings.
        /// </summary>
        internal const string NameParemeterSetName = "Name";
        internal const string NameWithCredsParamSetName = "NameWithCreds";
        internal const string IdParemeterSetName = "Id";
        internal const string IdWithCredsParamSetName = "IdWithCreds";
        internal const string InputObjectParameterSetName = "InputObject";
        internal const string InputObjectWithCredsParamSetName = "InputObjectWithCreds";

        /// <summary>
        /// Pool name selector for both Name sets. It is stored in m_Name, which UpdateVDIHostPool
        /// passes to UpdateRASObjByName.
        /// </summary>
        [ValidateLength]
        [Parameter(ParameterSetName = NameParemeterSetName, Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = NameWithCredsParamSetName, Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new string VDIHostPoolName
        {
            get { return this.m_Name; }
            set { this.m_Name = value; }
        }

        /// <summary>
        /// Optional site id used with the name. It is stored in m_SiteId, which is also passed as
        /// the site for VM listing and for the agent install.
        /// </summary>
        [ValidateRange]
        [Parameter(ParameterSetName = NameParemeterSetName, Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = NameWithCredsParamSetName, Mandatory = false, Position = 1)]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId
        {
            get { return this.m_SiteId; }
            set { this.m_SiteId = value; }
        }

        /// <summary>
        /// Pool id selector for both Id sets, stored in m_Id. UpdateVDIHostPool uses it only when
        /// no InputObject was given.
        /// </summary>
        [ValidateRange]
        [Parameter(ParameterSetName = IdParemeterSetName, Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = IdWithCredsParamSetName, Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new uint VDIHostPoolId
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }

        /// <summary>
        /// Piped pool object for both InputObject sets. Its Id takes precedence over m_Id when the
        /// update is routed.
        /// </summary>
        [RASOptions(ObjectSelector = true)]
        [Parameter(ParameterSetName = InputObjectParameterSetName, Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = InputObjectWithCredsParamSetName, Mandatory = true, Position = 0, ValueFromPipeline = true)]
        public new VDIHostPool InputObject
        {
            get { return (VDIHostPool)this.m_InputObject; }
            set { this.m_InputObject = value; }
        }

        /// <summary>
        /// Gets or sets this new type of HostPool Member that need to be added
        /// </summary>
        [Parameter(Mandatory = true)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public VDIHostPoolMemberType Type { get; set; }

        /// <summary>
        /// Gets or sets name of the new Host Pool member provided.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets ProviderId that need to be associated with this new member
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? ProviderId { get; set; }

        /// <summary>
        /// Gets or sets VMId that need to be associated with this new Host Pool member if this member is VDIDesktop,
        /// If not provided, then the whole ProviderId is considered a VDIHostPoolMember.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string VMId { get; set; }

        /// <summary>
        /// Gets or sets NativePoolId that need to be associated with this new Host Pool member if this member is VDIDesktop,
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NativePoolId { get; set; }


        /// <summary>
        /// Gets or sets whether the new VDIHostPoolMember should not be installed with GuestAgent or not.
        /// </summary>
        [Parameter(ParameterSetName = IdParemeterSetName, Mandatory = false)]
        [Parameter(ParameterSetName = NameParemeterSetName, Mandatory = false)]
        [Parameter(ParameterSetName = InputObjectParameterSetName, Mandatory = false)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public new SwitchParameter NoInstall
        {
            // The switch is stored inverted in m_Install, so a present NoInstall means m_Install
            // is false. NoInstall is declared only in the three sets without credentials, so it
            // cannot be combined with Username and Password.
            get { return !this.m_Install; }
            set { this.m_Install = !value; }
        }

        /// <summary>
        /// Username is mandatory only in the WithCreds sets. In the other sets it stays unset and
        /// is passed to InstallAgent as it stands.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(ParameterSetName = NameWithCredsParamSetName, Mandatory = true)]
        [Parameter(ParameterSetName = IdWithCredsParamSetName, Mandatory = true)]
        [Parameter(ParameterSetName = InputObjectWithCredsParamSetName, Mandatory = true)]
        public string Username { get; set; }

        /// <summary>
        /// Password is serialized through SecureStringConverter. It is turned into a plain string
        /// only once, just before the agent install loop.
        /// </summary>
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        [Parameter(ParameterSetName = NameWithCredsParamSetName, Mandatory = true)]
        [Parameter(ParameterSetName = IdWithCredsParamSetName, Mandatory = true)]
        [Parameter(ParameterSetName = InputObjectWithCredsParamSetName, Mandatory = true)]
        public SecureString Password { get; set; }

        /// <summary>
        /// Explicit VM list for agent installation. Validation allows a non-empty list only for
        /// AllHostsInProvider, and InstallGuestAgent may append to it or replace it.
        /// </summary>
        [ValidateNotNull]
        [Parameter(Mandatory = false)]
        public List<string> VMIds { get; set; }

        // Internal property to hold vdiHostPOoLmember object
        internal VDIHostPoolMember vdiHostPoolMember { get; set; }
        public AddVDIHostPoolMemberProcModel()
        {
            // Starts as an empty list, so the count checks in ValidateHelperFunction and
            // InstallGuestAgent work when the parameter is not supplied.
            this.VMIds = new List<string>();
        }

        public override string DefaultParameterSetName()
        {
            // Without an explicit parameter set, the pool is selected by id.
            return IdParemeterSetName;
        }

        /// <summary>
        /// Update the table defined by the class attribute.
        /// </summary>
        /// <param name="model">the object being updated.</param>
        /// <returns>true if object changed, false otherwise.</returns>
        public override bool UpdateObject(VDIHostPool model)
        {
            // Returning false reports no change, and the pool is left untouched.
            if (model == null)
            {
                return false;
            }

            // Create specific VDIHostPoolMember type instance
            vdiHostPoolMember = VDIHostPoolMembersSubTypeResolver.GetVDIHostPoolMemberSubType(Type);
            // The resolver gives null for a Type it cannot map; the add is then reported as no
            // change rather than thrown.
            if (vdiHostPoolMember == null) return false;

            // An empty or null Name leaves whatever name the new instance already had.
            if (!string.IsNullOrEmpty(Name))
            {
                vdiHostPoolMember.Name = Name;
            }

            // The pool's counter is pre-incremented and its new value becomes the member id. For
            // example, a PoolMemberIndex of 4 gives the new member Id 5 and leaves the counter at
            // 5.
            vdiHostPoolMember.Id = ++model.Members.PoolMemberIndex;

            // A pool holds members of a single type, judged by its first existing member. If the
            // first is a Host and the new member is a NativePool, this throws with the first
            // member's description.
            if (model.Members?.Members?.Count() != 0
                && model.Members?.Members[0]?.Type != vdiHostPoolMember.Type)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_VDIHOSTPOOLMEMBER_MUST_BE_OF_TYPE, model.Members?.Members[0]?.GetObjectTableDesc());
            }

            // Each type-specific check copies the relevant ids onto the new member before
            // searching, so the duplicate search compares the member exactly as it will be stored.
            // A Type not listed here skips the duplicate check.
            switch (Type)
            {
                case VDIHostPoolMemberType.AllHostsInProvider:
                    CheckIfProviderIsVDIHostPoolMember(model);
                    break;
                case VDIHostPoolMemberType.Host:
                    CheckIfDesktopIsVDIHostPoolMember(model);
                    break;
                case VDIHostPoolMemberType.NativePool:
                    CheckIfNativePoolIsVDIHostPoolMember(model);
                    break;
            }

            // The member is appended only after every check has passed.
            model.Members.Members.Add(this.vdiHostPoolMember);
            return true;
        }

        /// <summary>
        /// Duplicate rule for whole-provider members: only one AllHostsInProvider entry per
        /// ProviderId.
        /// </summary>
        private void CheckIfProviderIsVDIHostPoolMember(VDIHostPool model)
        {
            if (ProviderId != null) vdiHostPoolMember.ProviderId = ProviderId.Value;

            // SingleOrDefault gives null when no member matches and throws if more than one does.
            var VDIProviderInPool =
                model.Members.Members.SingleOrDefault((m) => m.Type == VDIHostPoolMemberType.AllHostsInProvider
                    && m.ProviderId == vdiHostPoolMember.ProviderId);

            // The error reports the provider id and the id of the member that already covers it.
            if (VDIProviderInPool != null)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_PROVIDER_ALREADY_VDIHOSTPOOLMEMBER, vdiHostPoolMember.ProviderId, VDIProviderInPool.Id);
        }

        /// <summary>
        /// Duplicate rule for single hosts: the same ProviderId and VMId pair may appear only once.
        /// </summary>
        private void CheckIfDesktopIsVDIHostPoolMember(VDIHostPool model)
        {
            // HostPoolMember Provider Id and Host Id
            if (ProviderId != null) vdiHostPoolMember.ProviderId = ProviderId.Value;
            // This cast, like the ones below, assumes the resolver's object for Type Host is a
            // VDIHostPoolMemberHost.
            if (!string.IsNullOrEmpty(VMId)) ((VDIHostPoolMemberHost)vdiHostPoolMember).VMId = VMId;

            // The cast of m is reached only after m.Type == Host succeeds, because && stops at the
            // first false operand.
            var hostInPool = model.Members.Members.SingleOrDefault((m) => m.Type == VDIHostPoolMemberType.Host
               && m.ProviderId == vdiHostPoolMember.ProviderId
               && ((VDIHostPoolMemberHost)m).VMId == ((VDIHostPoolMemberHost)vdiHostPoolMember).VMId);

            if (hostInPool != null)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_HOST_ALREADY_VDIHOSTPOOLMEMBER, ((VDIHostPoolMemberHost)vdiHostPoolMember).VMId, hostInPool.Id);
        }

        /// <summary>
        /// Duplicate rule for native pools: the same ProviderId and NativePoolId pair may appear
        /// only once.
        /// </summary>
        private void CheckIfNativePoolIsVDIHostPoolMember(VDIHostPool model)
        {
            // HostPoolMember Provider Id and Native Pool Id
            if (ProviderId != null) ((VDIHostPoolMemberNativePool)vdiHostPoolMember).ProviderId = ProviderId.Value;
            if (!string.IsNullOrEmpty(NativePoolId)) ((VDIHostPoolMemberNativePool)vdiHostPoolMember).NativePoolId = NativePoolId;

            // As with hosts, the cast of m runs only for members whose Type is NativePool.
            var VDINativeInPool = model.Members.Members.SingleOrDefault((m) => m.Type == VDIHostPoolMemberType.NativePool
                && m.ProviderId == vdiHostPoolMember.ProviderId
                && ((VDIHostPoolMemberNativePool)m).NativePoolId == ((VDIHostPoolMemberNativePool)vdiHostPoolMember).NativePoolId);

            if (VDINativeInPool != null)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_NATIVEPOOL_ALREADY_VDIHOSTPOOLMEMBER, ((VDIHostPoolMemberNativePool)vdiHostPoolMember).NativePoolId, VDINativeInPool.Id);
        }

        /// <summary>
        /// Each flag states whether a parameter is required (true) or forbidden (false).
        /// ProviderId, VMId and NativePoolId are checked both ways, while VMIds can only be
        /// forbidden, never required.
        /// </summary>
        private void ValidateHelperFunction(bool bProviderId = false, bool bVDIDesktopId = false, bool bNativePoolId = false, bool bVDIDesktopIds = false)
        {
            // The checks run in a fixed order, so a missing ProviderId is reported before any VMId
            // or NativePoolId problem.
            if (bProviderId && this.ProviderId == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_PARAMETER_PROVIDERID_MUST_BE_SPECIFIED);
            if (bProviderId == false && this.ProviderId != null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_PARAMETER_PROVIDERID_MUST_NOT_BE_SPECIFIED);

            // VMId and NativePoolId count as absent when null or empty.
            if (bVDIDesktopId && string.IsNullOrEmpty(this.VMId))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_PARAMETER_VMID_MUST_BE_SPECIFIED);
            if (bVDIDesktopId == false && !string.IsNullOrEmpty(this.VMId))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_PARAMETER_VMID_MUST_NOT_BE_SPECIFIED);

            if (bNativePoolId && string.IsNullOrEmpty(this.NativePoolId))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_PARAMETER_NATIVEPOOLID_MUST_BE_SPECIFIED);
            if (bNativePoolId == false && !string.IsNullOrEmpty(this.NativePoolId))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_PARAMETER_NATIVEPOOLID_MUST_NOT_BE_SPECIFIED);

            // A null or empty VMIds list always passes.
            if (bVDIDesktopIds == false && this.VMIds != null && this.VMIds.Count != 0)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_PARAMETER_VMIDS_MUST_NOT_BE_SPECIFIED);
        }
        /// <summary>
        /// Example: Type Host with ProviderId 3 and a VMId passes. Adding NativePoolId then fails
        /// with NATIVEPOOLID_MUST_NOT_BE_SPECIFIED, and omitting ProviderId fails before VMId is
        /// looked at.
        /// </summary>
        public override bool ValidateInputModel()
        {
            switch (this.Type)
            {
                case VDIHostPoolMemberType.AllHostsInProvider:
                    // AllHostsInProvider needs ProviderId and is the only type allowed an explicit
                    // VMIds list.
                    ValidateHelperFunction(bProviderId: true, bVDIDesktopIds: true);
                    break;
                case VDIHostPoolMemberType.Host:
                    // Host needs both ProviderId and VMId; NativePoolId and VMIds are forbidden.
                    ValidateHelperFunction(bProviderId: true, bVDIDesktopId: true);
                    break;
                case VDIHostPoolMemberType.NativePool:
                    // NativePool needs ProviderId and NativePoolId; VMId and VMIds are forbidden.
                    ValidateHelperFunction(bProviderId: true, bNativePoolId: true);
                    break;

                // Any other Type is rejected here, before the base validation runs.
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_VDIHOSTPOOLMEMBER_TEMPLATE_ERROR);
            }

            return base.ValidateInputModel();
        }
    }

    /// <summary>
    /// Sets an  vdiHostPool
    /// </summary>
    /// <exception cref="RASOperationException"></exception>
    [SignalRCommand("Add", "VDIHostPoolMember", typeof(AddVDIHostPoolMemberProc), typeof(AddVDIHostPoolMemberProcModel), APIVersion.v5)]
    public class AddVDIHostPoolMemberProc : SetListObjProc<AddVDIHostPoolMemberProcModel, VDIHostPool>
    {

        /// <summary>
        /// Helper that receives the model for the pool update and performs the agent installs.
        /// </summary>
        protected VDIHostPoolMemberProcessHelper poolMemeberProcessHelper { get; private set; }
        /// <summary>
        /// Used only to list the provider's VMs when AllHostsInProvider is given no explicit VMIds.
        /// </summary>
        readonly VDIProcessHelper vdiProcessHelper;
        /// <summary>
        /// Initialization
        /// </summary>
        /// <param name="context"></param>
        public AddVDIHostPoolMemberProc(IContext context) : base(context, RASObject.VDIHostPool)
        {
            this.poolMemeberProcessHelper = new VDIHostPoolMemberProcessHelper(CurrentSession);
            vdiProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Performs the processes.
        /// </summary>
        /// <returns>null</returns>
        protected override Object BeginProcess()
        {
            // The pool is updated before any install, so an exception from the update stops the
            // install step. Nothing here undoes the update when individual installs fail.
            UpdateVDIHostPool();
            InstallGuestAgent();
            return null;
        }

        private void UpdateVDIHostPool()
        {
            // Routes the update by the selector the caller used; the model itself is passed along
            // in every case.
            switch (InputModel.GetParameterSetName())
            {
                case AddVDIHostPoolMemberProcModel.NameParemeterSetName:
                case AddVDIHostPoolMemberProcModel.NameWithCredsParamSetName:
                // The Server set name is routed like a Name set, although this model declares no
                // Server set.
                case "Server":
                    poolMemeberProcessHelper.UpdateRASObjByName(this.InputModel,
                                                                m_TableId,
                                                                this.InputModel.m_SiteId,
                                                                this.InputModel.m_Name,
                                                                m_Flags);
                    break;

                case AddVDIHostPoolMemberProcModel.IdParemeterSetName:
                case AddVDIHostPoolMemberProcModel.IdWithCredsParamSetName:
                case AddVDIHostPoolMemberProcModel.InputObjectParameterSetName:
                case AddVDIHostPoolMemberProcModel.InputObjectWithCredsParamSetName:
                    // A piped object's Id wins; otherwise the Id parameter held in m_Id is used.
                    var ojbectId = this.InputModel.m_InputObject == null ? InputModel.m_Id : this.InputModel.m_InputObject.Id;
                    poolMemeberProcessHelper.UpdateRASObjByID(this.InputModel,
                                                              m_TableId,
                                                              ojbectId,
                                                              m_Flags);
                    break;

                // Any other parameter set name is rejected.
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
        }

        /// <summary>
        /// NativePool members never trigger an install. For the other two types it runs unless
        /// NoInstall was given.
        /// </summary>
        private void InstallGuestAgent()
        {
            // if NoInstall wasn't specified..and This is VDIHostPool or VDIHostPoolMemberType is VDIDesktop or VDIHostPoolMemberType is ProviderHost
            if (!InputModel.NoInstall.IsPresent && (InputModel.Type == VDIHostPoolMemberType.Host || InputModel.Type == VDIHostPoolMemberType.AllHostsInProvider))
            {
                // Converted once and reused for every VM in the loop.
                string passwordAsString = GetPasswordAsString(InputModel.Password);

                // if the Host has one VMId only..add it to the ListVMIds
                if (InputModel.Type == VDIHostPoolMemberType.Host && !string.IsNullOrEmpty(InputModel.VMId))
                {
                    // For Host, validation forbids VMIds, so the list ends up holding just this
                    // VMId.
                    InputModel.VMIds.Add(InputModel.VMId);
                }
                else if (InputModel.Type == VDIHostPoolMemberType.AllHostsInProvider && InputModel.VMIds?.Count == 0)
                {
                    // This will retrieve all active host members list
                    List<VM> listVMs = vdiProcessHelper.GetVMList<VM>("",
                                                                     InputModel.ProviderId.Value,
                                                                     InputModel.m_SiteId, 0
                                                                     );

                    // For AllHostsInProvider with no explicit list, the list is replaced by the
                    // ids of the VMs returned for the provider and site. A list the caller passed
                    // is used as given.
                    InputModel.VMIds = listVMs.Select((vm) => vm.Id).ToList();
                }

                // install the agent on each Hosts
                foreach (var vmid in InputModel.VMIds)
                {
                    try
                    {
                        // ProviderId.Value relies on ValidateInputModel, which requires ProviderId
                        // for both types that reach this point.
                        poolMemeberProcessHelper.InstallAgent(InputModel.ProviderId.Value,
                                                              InputModel.Username,
                                                              passwordAsString,
                                                              vmid,
                                                              InputModel.m_SiteId,
                                                              InputModel.GetInstallFlags());
                    }
                    catch (RASException ex)
                    {
                        // A RASException for one VM is localized to the session language and
                        // logged at Verbose level, and the loop moves on to the next VM.
                        // Exceptions of other types are not caught and end the loop.
                        var localizationService = new LocalizationService();
                        ex = localizationService.LocalizeException(ex, PEContext.Language, PEContext.VerboseLogger);
                        CurrentSession.Log(ex.Message, LogLevel.Verbose);
                    }
                }
            }
        }

        /// <summary>
        /// A null or zero-length SecureString yields null, not an empty string; otherwise the plain
        /// text comes from ProcessHelpers.SecureStringToString.
        /// </summary>
        private static string GetPasswordAsString(SecureString password)
        {
            // Only convert if the password is set, otherwise just pass Null.
            return password != null && password.Length > 0 ? ProcessHelpers.SecureStringToString(password) : null;
        }

    }
}
