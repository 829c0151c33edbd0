/*
 * Returns a user inclusion or exclusion list from either the profile container or the Office
 * container of the FSLogix settings loaded by the base get process. Validation requires at least
 * one container switch. The process first picks the container, with the profile container winning
 * if both switches are set. It then uses UserListType to choose which list to return.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using System.Management.Automation;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class GetFSLogixUserProcModel : BaseGetFSLogixProcModel
    {
        [Parameter(Mandatory = true)]
        [RASAdminEngine.Core.Attributes.RASOptions (HiddenInREST = true)]
        public FSLogixListType UserListType { get; set; }

        /// <summary>
        /// Only the container switches are checked here. UserListType is mandatory, so it is left
        /// to parameter binding and to the process.
        /// </summary>
        public override bool ValidateInputModel()
        {
            // Either specify Profile or Office container
            if (!ProfileContainer.IsPresent && !OfficeContainer.IsPresent)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_MISSING_PARAMETERS);
            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Get", "FSLogixUser", typeof(GetFSLogixUserProc),
        typeof(GetFSLogixUserProcModel), APIVersion.v5)]

    public class GetFSLogixUserProc : BaseGetFSLogixProc<GetFSLogixUserProcModel>
    {
        public GetFSLogixUserProc(IContext context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            Core.OutputModels.UserProfile.FSLogixSettings fslogixSettings = (Core.OutputModels.UserProfile.FSLogixSettings)base.BeginProcess();

            // Both containers expose their user lists through this shared type, which lets the
            // list choice below serve either container.
            Core.OutputModels.UserProfile.FSLogix.ContainerSettings container;

            // Retrieve the relevant container
            if (InputModel.ProfileContainer)
                container = fslogixSettings.ProfileContainer;
            else if (InputModel.OfficeContainer)
                container = fslogixSettings.OfficeContainer;
            else
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_MISSING_CONTAINER);

            // Retrieve the relevant user list
            if (InputModel.UserListType == FSLogixListType.Inclusion) return container.UserInclusionList;
            else if (InputModel.UserListType == FSLogixListType.Exclusion) return container.UserExclusionList;
            else throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_FOLDERLIST_TYPE);
        }

    }
}
