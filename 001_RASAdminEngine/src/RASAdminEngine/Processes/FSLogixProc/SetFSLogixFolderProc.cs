/*
 * Replaces the folder inclusion and exclusion lists of the profile container in FSLogix settings
 * with the arrays passed in. Each list is optional and is handled on its own, so one can be set
 * while the other stays as it was. The command class hands its context to a base class typed with
 * this model.
 */
using System.Linq;
using System.Management.Automation;
using System.Security;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Core.OutputModels.UserProfile.FSLogix;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class SetFSLogixFolderProcModel : BaseSetFSLogixProcModel
    {
        internal SwitchParameter OfficeContainer { get; set; }


        [Parameter(Mandatory = false)]
        public string[] FolderInclusionList { get; set; }

        [Parameter(Mandatory = false)]
        public FolderExclusion[] FolderExclusionList { get; set; }


        public override bool UpdateObject(FSLogixSettings model)
        {
            if (model == null) return false;
            // Both lists belong to the profile container, so the ProfileContainer switch must be
            // set.
            if (!ProfileContainer) throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_MISSING_CONTAINER);

            ProfileContainerSettings profileContainerSettings = model.ProfileContainer;

            // A null array leaves the stored list untouched, while any non-null array, even an
            // empty one, replaces the whole list; entries are neither merged nor deduplicated.
            if (FolderInclusionList != null) profileContainerSettings.FolderInclusionList = FolderInclusionList.ToList();
            if (FolderExclusionList != null) profileContainerSettings.FolderExclusionList = FolderExclusionList.ToList();

            return true;
        }
    }


    [SignalRCommand("Set", "FSLogixFolder", typeof(SetFSLogixFolderProc), typeof(SetFSLogixFolderProcModel), APIVersion.v5)]
    public class SetFSLogixFolderProc : BaseSetFSLogixProc<SetFSLogixFolderProcModel>
    {
        public SetFSLogixFolderProc(Context context) : base(context)
        {
        }
    }
}
