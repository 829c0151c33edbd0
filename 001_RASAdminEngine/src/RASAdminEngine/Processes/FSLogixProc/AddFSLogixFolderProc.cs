/*
 * Registers the Add FSLogixFolder command for API v5. The attribute names
 * AddFSLogixFolderProcModel, while the process is typed on its base,
 * AddFSLogixFolderInclusionProcModel.
 */
using RASAdminEngine.Processes.FSLogixProc;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.FSLogixProc
{
    [SignalRCommand("Add", "FSLogixFolder", typeof(AddFSLogixFolderProc), typeof(AddFSLogixFolderProcModel), APIVersion.v5)]
    public class AddFSLogixFolderProc : BaseSetFSLogixProc<AddFSLogixFolderInclusionProcModel>
    {
        public AddFSLogixFolderProc(Context context) : base(context) {}
    }
}
