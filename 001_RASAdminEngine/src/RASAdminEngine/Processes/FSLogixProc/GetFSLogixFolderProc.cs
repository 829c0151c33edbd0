/*
 * Returns a folder inclusion or exclusion list. Only the profile container holds folder lists, so
 * the model requires the ProfileContainer switch. It also redeclares the Office and general
 * switches as internal, which hides the inherited public ones from code that uses this model type.
 * FolderListType then picks which list comes back.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using System.Management.Automation;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class GetFSLogixFolderProcModel : BaseGetFSLogixProcModel
    {
        /// <summary>
        /// Being internal and carrying no Parameter attribute, this member is not offered as a
        /// public parameter through this model type.
        /// </summary>
        internal new SwitchParameter OfficeContainer { get; set; }

        internal new SwitchParameter GeneralSettings { get; set; }

        [Parameter(Mandatory = true)]
        [RASOptions (HiddenInREST = true)]
        public FSLogixListType FolderListType { get; set; }

        /// <summary>
        /// Requests without ProfileContainer are rejected here with AdminEngine_InvalidData, before
        /// the base validation runs.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if (!ProfileContainer.IsPresent)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_MISSING_PARAMETERS);

            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Get", "FSLogixFolder", typeof(GetFSLogixFolderProc),
        typeof(GetFSLogixFolderProcModel), APIVersion.v5)]

    public class GetFSLogixFolderProc : BaseGetFSLogixProc<GetFSLogixFolderProcModel>
    {
        public GetFSLogixFolderProc(IContext context) : base(context)
        {
        }
        protected override object BeginProcess()
        {
            Core.OutputModels.UserProfile.FSLogixSettings fslogixSettings = (Core.OutputModels.UserProfile.FSLogixSettings)base.BeginProcess();

            // if we don't specify the Profile container throw an exception
            if (!InputModel.ProfileContainer)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_MISSING_CONTAINER);

            Core.OutputModels.UserProfile.FSLogix.ProfileContainerSettings container = fslogixSettings.ProfileContainer;

            // Retrieve the relevant folder list
            if (InputModel.FolderListType == FSLogixListType.Inclusion) return container.FolderInclusionList;
            else if (InputModel.FolderListType == FSLogixListType.Exclusion) return container.FolderExclusionList;
            else throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_FOLDERLIST_TYPE);
        }
    }
}
