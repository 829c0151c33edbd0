/*
 * Registers the Add FSLogixUser command for API v5 with AddFSLogixUserProcModel. Construction only
 * passes the context to BaseSetFSLogixProc.
 */
using RASAdminEngine.Processes.FSLogixProc;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.FSLogixProc
{
    [SignalRCommand("Add", "FSLogixUser", typeof(AddFSLogixUserProc), typeof(AddFSLogixUserProcModel), APIVersion.v5)]
    public class AddFSLogixUserProc : BaseSetFSLogixProc<AddFSLogixUserProcModel>
    {
        public AddFSLogixUserProc(Context context) : base(context) {}
    }
}
