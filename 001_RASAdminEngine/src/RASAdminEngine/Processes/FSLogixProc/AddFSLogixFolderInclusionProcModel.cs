/*
 * Adds one folder to the profile container's inclusion or exclusion list. UpdateObject requires
 * the ProfileContainer switch and lets FolderListType choose the list. Before appending, it throws
 * ResourceExists on a case-insensitive duplicate. Exclusion entries are FolderExclusion objects
 * that carry m_ExcludeFolderCopy.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.UserProfile;
using System.Management.Automation;
using FSLogix = RASAdminEngine.Core.OutputModels.UserProfile.FSLogix;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class AddFSLogixFolderInclusionProcModel : BaseSetFSLogixProcModel
    {
        /// <summary>
        /// These internal new declarations hide the inherited public OfficeContainer and
        /// GeneralSettings switches whenever the model is used as this type. UpdateObject only ever
        /// accepts the profile container.
        /// </summary>
        internal new SwitchParameter OfficeContainer { get; set; }

        internal new SwitchParameter GeneralSettings { get; set; }

        [Parameter(Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        public FSLogixListType FolderListType { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string Folder { get; set; }

        public override bool UpdateObject(FSLogixSettings model)
        {
            // A null model returns false before any switch is checked.
            if (model == null) return false;

            if (!ProfileContainer)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_CONTAINERTYPE_VALUE);
            
            FSLogix.ProfileContainerSettings profileContainer = model.ProfileContainer;
           
            if (FolderListType == FSLogixListType.Inclusion)
            {
                foreach (var folder in profileContainer.FolderInclusionList)
                {
                    if (folder.Equals(Folder, System.StringComparison.CurrentCultureIgnoreCase))
                        throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_FOLDER_ALREADY_IN_LIST);
                }
                profileContainer.FolderInclusionList.Add(Folder);
            }
            else if (FolderListType == FSLogixListType.Exclusion)
            {
                foreach (var folderObj in profileContainer.FolderExclusionList)
                {
                    // Exclusion entries are objects, so the duplicate test compares their Folder
                    // text, again ignoring case.
                    if (folderObj.Folder.Equals(Folder, System.StringComparison.CurrentCultureIgnoreCase))
                        throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_FOLDER_ALREADY_IN_LIST);
                }
                // Unless the derived exclusion model set other flags, the new entry gets the
                // default CopyBase | CopyBack.
                profileContainer.FolderExclusionList.Add(new FSLogix.FolderExclusion(Folder, m_ExcludeFolderCopy));
            }
            else
            {
                // Any FolderListType other than Inclusion or Exclusion throws, and neither list is
                // changed.
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_FOLDERLIST_TYPE);
            }

            return true;
        }

        /// <summary>
        /// Backing value for the copy flags, defaulting to CopyBase | CopyBack.
        /// AddFSLogixFolderExclusionProcModel exposes it as a public parameter.
        /// </summary>
        internal FSLogix.ExcludeFolderCopy m_ExcludeFolderCopy { get; set; } = FSLogix.ExcludeFolderCopy.CopyBase | FSLogix.ExcludeFolderCopy.CopyBack;
    }
}
