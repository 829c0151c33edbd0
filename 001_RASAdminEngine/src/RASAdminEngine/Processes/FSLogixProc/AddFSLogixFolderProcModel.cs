/*
 * Empty subclass that offers the full exclusion model, ExcludeFolderCopy included, under another
 * name.
 */
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class AddFSLogixFolderProcModel : AddFSLogixFolderExclusionProcModel
    {
    }
}
