/*
 * Removes a user entry from the inclusion or exclusion list of the profile container or the Office
 * container. The entry is identified by account name or SID, and at least one of them must be
 * given. UpdateObject picks the container, then picks the list from UserListType. It hands the
 * actual removal to UserFilter.RemoveUserFilter, and BaseSetFSLogixProc saves the edited settings.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using System.Management.Automation;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class RemoveFSLogixUserProcModel : BaseSetFSLogixProcModel
    {
        [Parameter(Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        public FSLogixListType UserListType { get; set; }

        /// <summary>
        /// Account and SID are each optional, but ValidateInputModel rejects a request where both
        /// are null or empty.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength]
        public string Account { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength]
        public string SID { get; set; }

        public override bool UpdateObject(Core.OutputModels.UserProfile.FSLogixSettings model)
        {
            if (model == null) return false;

            Core.OutputModels.UserProfile.FSLogix.ContainerSettings container;

            // As in the other container models, ProfileContainer is checked first. If neither
            // switch is set, the request fails.
            if (ProfileContainer) container = model.ProfileContainer;
            else if (OfficeContainer) container = model.OfficeContainer;
            else throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
                    ResourceName.IDS_MISSING_CONTAINER);

            System.Collections.Generic.List<Core.OutputModels.UserFilter> usersList;

            if (UserListType == FSLogixListType.Inclusion) usersList = container.UserInclusionList;
            else if (UserListType == FSLogixListType.Exclusion) usersList = container.UserExclusionList;
            else throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
                    ResourceName.IDS_INVALID_USERLISTTYPE_VALUE);

            // The removal and its result come from RemoveUserFilter. It receives the parent
            // process's session together with both identifiers, either of which may be empty.
            return Core.OutputModels.UserFilter.RemoveUserFilter(ParentProcess.GetSession(), usersList, Account, SID);
        }

        /// <summary>
        /// string.IsNullOrEmpty treats an empty string the same as an omitted value, so Account ""
        /// with no SID is rejected.
        /// </summary>
        public override bool ValidateInputModel()
        {
            // Sid or Account to be provided.
            if (string.IsNullOrEmpty(Account) && string.IsNullOrEmpty(SID))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INVALID_PARAMETERS_FOR_SID_OR_ACCOUNT);

            return base.ValidateInputModel();
        }
    }


    [SignalRCommand("Remove", "FSLogixUser", typeof(RemoveFSLogixUserProc),
    typeof(RemoveFSLogixUserProcModel), APIVersion.v5)]

    public class RemoveFSLogixUserProc : BaseSetFSLogixProc<RemoveFSLogixUserProcModel>
    {
        public RemoveFSLogixUserProc(Context context) : base(context)
        {
        }
    }
}
