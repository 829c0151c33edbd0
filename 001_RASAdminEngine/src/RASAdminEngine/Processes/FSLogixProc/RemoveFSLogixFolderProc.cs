/*
 * Removes a folder from the profile container's folder inclusion list or exclusion list. The model
 * requires ProfileContainer and redeclares the Office and general switches as internal. Its
 * UpdateObject edits the settings that BaseSetFSLogixProc locates and saves. Inclusion entries are
 * plain strings, while exclusion entries are FolderExclusion objects compared by their Folder
 * property. An entry that cannot be found makes the command fail.
 */
using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using System.Management.Automation;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class RemoveFSLogixFolderProcModel : BaseSetFSLogixProcModel
    {
        /// <summary>
        /// Redeclared as internal with no Parameter attribute, because folder lists exist only on
        /// the profile container.
        /// </summary>
        internal new SwitchParameter OfficeContainer { get; set; }

        internal new SwitchParameter GeneralSettings { get; set; }

        [Parameter(Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        public FSLogixListType FolderListType { get; set; }

        [Parameter(Mandatory = true)]
        [Core.Attributes.ValidateLength]
        public string Folder { get; set; }

        /// <summary>
        /// A null model returns false. A missing ProfileContainer switch throws before the lists
        /// are touched.
        /// </summary>
        public override bool UpdateObject(Core.OutputModels.UserProfile.FSLogixSettings model)
        {
            if (model == null) return false;

            Core.OutputModels.UserProfile.FSLogix.ProfileContainerSettings container;

            // We must supply the profile container
            if (!ProfileContainer)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_MISSING_CONTAINER);
            else
            {
                container = model.ProfileContainer;

                // Remove folder from Folder Inclusion list
                if (FolderListType == FSLogixListType.Inclusion)
                {
                    // Comparison ignores case under the current culture, so "C:\Temp" matches
                    // "c:\temp". Only the first match is removed.
                    foreach (string folder in container.FolderInclusionList)
                    {
                        if (folder.Equals(Folder, StringComparison.CurrentCultureIgnoreCase))
                        {
                            container.FolderInclusionList.Remove(folder);
                            // Returning straight after Remove stops the foreach before it can move
                            // over the changed list.
                            return true;
                        }
                    }
                }
                // Remove folder from Folder Exclusion list
                else if (FolderListType == FSLogixListType.Exclusion)
                {
                    // Exclusion entries are objects, so the match is made on each entry's Folder
                    // string, and the whole entry is removed.
                    foreach (Core.OutputModels.UserProfile.FSLogix.FolderExclusion obj in container.FolderExclusionList)
                    {
                        if (obj.Folder.Equals(Folder, StringComparison.CurrentCultureIgnoreCase))
                        {
                            container.FolderExclusionList.Remove(obj);
                            return true;
                        }
                    }
                }
                else
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_FOLDERLIST_TYPE);
                }

                // Reached only when the chosen list had no matching entry, including when the list
                // is empty. It turns a no-op into an ObjectNotFound error.
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);
            }
        }
    }


    [SignalRCommand("Remove", "FSLogixFolder", typeof(RemoveFSLogixFolderProc),
     typeof(RemoveFSLogixFolderProcModel), APIVersion.v5)]

    public class RemoveFSLogixFolderProc : BaseSetFSLogixProc<RemoveFSLogixFolderProcModel>
    {
        public RemoveFSLogixFolderProc(Context context) : base(context)
        {
        }
    }
}
