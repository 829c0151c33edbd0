/*
 * Adds an optional ExcludeFolderCopy parameter to the folder inclusion model. It reads and writes
 * the inherited m_ExcludeFolderCopy that UpdateObject places into each new exclusion entry.
 */
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;
using FSLogix = RASAdminEngine.Core.OutputModels.UserProfile.FSLogix;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class AddFSLogixFolderExclusionProcModel : AddFSLogixFolderInclusionProcModel
    {
        [Parameter(Mandatory = false)]
        public FSLogix.ExcludeFolderCopy ExcludeFolderCopy 
        { 
            get => m_ExcludeFolderCopy; 
            set => m_ExcludeFolderCopy = value; 
        }
    }
}
