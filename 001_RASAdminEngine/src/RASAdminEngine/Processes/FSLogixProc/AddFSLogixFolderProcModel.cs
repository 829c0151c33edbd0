using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Attributes.Rest;
using System.Management.Automation;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class AddFSLogixFolderProcModel : AddFSLogixFolderExclusionProcModel
    {
    }
}
