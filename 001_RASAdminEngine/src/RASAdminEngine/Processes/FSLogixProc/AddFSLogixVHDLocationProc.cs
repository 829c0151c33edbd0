/*
 * Registers the Add FSLogixVHDLocation command for API v5 with AddFSLogixVHDLocationProcModel. The
 * constructor only hands the context to BaseSetFSLogixProc.
 */
using RASAdminEngine.Processes.FSLogixProc;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.FSLogixProc
{
    [SignalRCommand("Add", "FSLogixVHDLocation", typeof(AddFSLogixVHDLocationProc), typeof(AddFSLogixVHDLocationProcModel), APIVersion.v5)]
    public class AddFSLogixVHDLocationProc : BaseSetFSLogixProc<AddFSLogixVHDLocationProcModel>
    {
        public AddFSLogixVHDLocationProc(Context context) : base(context) {}
    }
}
