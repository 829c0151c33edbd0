/*
 * Adds a user filter, given by account or SID, to the inclusion or exclusion list of the profile
 * or office container. ValidateInputModel requires at least one identifier before the base checks
 * run. UpdateObject then selects the container and list and builds a UserFilter from the session.
 * It refuses the filter if it already appears in either list of that container.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.UserProfile;
using System.Management.Automation;
using FSLogix = RASAdminEngine.Core.OutputModels.UserProfile.FSLogix;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class AddFSLogixUserProcModel : BaseSetFSLogixProcModel
    {
        [Parameter(Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        public FSLogixListType UserListType { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Account { get; set; }
        
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SID { get; set; }

        public override bool UpdateObject(FSLogixSettings model)
        {
            // A null model returns false, and no list is touched.
            if (model == null) return false;

            FSLogix.ContainerSettings containerSettings;
            // ProfileContainer takes precedence when both switches are set. With neither set, the
            // call throws MISSING_CONTAINER.
            if (ProfileContainer)
                containerSettings = model.ProfileContainer;
            else if (OfficeContainer)
                containerSettings = model.OfficeContainer;
            else
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_MISSING_CONTAINER);
            
            System.Collections.Generic.List<UserFilter> filterList;
            // Only Inclusion and Exclusion are accepted; anything else throws before a filter is
            // built.
            if (UserListType == FSLogixListType.Inclusion)
                filterList = containerSettings.UserInclusionList;
            else if (UserListType == FSLogixListType.Exclusion)
                filterList = containerSettings.UserExclusionList;
            else
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_USERLISTTYPE_VALUE);

           
            // Account and SID go in as given, so one of them may be null or empty here. The three
            // trailing flags are all passed as false.
            UserFilter userFilter = new UserFilter(ParentProcess.GetSession(), Account, SID, false, false, false);
            // IndexOf relies on the equality UserFilter defines, and both lists are searched. A
            // user already in the exclusion list therefore cannot also be added to the inclusion
            // list of the same container, or the reverse.
            if(containerSettings.UserInclusionList.IndexOf(userFilter) != -1 || containerSettings.UserExclusionList.IndexOf(userFilter) != -1)
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_NOT_ALLOWED_TO_ADD_DUPLICATES);

            filterList.Add(userFilter);

            return true;
        }

        public override bool ValidateInputModel()
        {
            // Either value alone passes. For example, Account set with SID null is accepted, while
            // both null or empty throws InvalidData.
            if (string.IsNullOrEmpty(Account) && string.IsNullOrEmpty(SID))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_PARAMETERS_FOR_SID_OR_ACCOUNT);
            
            return base.ValidateInputModel();
        }
    }
}
