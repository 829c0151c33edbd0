/*
 * Updates the copy-exclusion setting of one existing entry in the profile container's folder
 * exclusion list within FSLogix settings. The model's UpdateObject finds the entry by folder name
 * and changes only its ExcludeFolderCopy value. The command class passes its context to a base
 * class typed with this model, and the attribute registers it as the Set FSLogixFolderExclusion
 * command.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Core.OutputModels.UserProfile.FSLogix;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class SetFSLogixFolderExclusionProcModel : BaseSetFSLogixProcModel
    {
        internal SwitchParameter OfficeContainer { get; set; }
        internal SwitchParameter GeneralSettings { get; set; }

        [Parameter(Mandatory = true)]
        [RASAdminEngine.Core.Attributes.ValidateLength]
        public string Folder { get; set; }

        [Parameter(Mandatory = true)]
        public ExcludeFolderCopy ExcludeFolderCopy { get; set; }


        public override bool UpdateObject(FSLogixSettings model)
        {
            // A null settings object is not an error; false is returned and nothing changes.
            if (model == null) return false;
            // The exclusion list lives only under the profile container, so the ProfileContainer
            // switch is required.
            if (!ProfileContainer) throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_MISSING_CONTAINER);

            ProfileContainerSettings profileContainerSettings = model.ProfileContainer;

            foreach (FolderExclusion item in profileContainerSettings.FolderExclusionList)
            {
                // Matching ignores case under the current culture, so "Downloads" matches
                // "downloads"; only the first match is changed.
                if (item.Folder.Equals(Folder, StringComparison.CurrentCultureIgnoreCase))
                {
                    item.ExcludeFolderCopy = ExcludeFolderCopy;
                    return true;
                }
            }

            // When nothing matches, including when the list is empty, the call fails rather than
            // adding a new entry.
            throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_FOUND_IN_EXCLUSION_LIST);
        }
    }


    [SignalRCommand("Set", "FSLogixFolderExclusion", typeof(SetFSLogixFolderExclusionProc), typeof(SetFSLogixFolderExclusionProcModel), APIVersion.v5)]
    public class SetFSLogixFolderExclusionProc : BaseSetFSLogixProc<SetFSLogixFolderExclusionProcModel>
    {
        public SetFSLogixFolderExclusionProc(Context context) : base(context)
        {
        }
    }
}
