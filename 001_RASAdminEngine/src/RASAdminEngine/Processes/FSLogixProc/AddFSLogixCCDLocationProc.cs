/*
 * Registers the Add FSLogixCCDLocation command for API v5 and binds it to
 * AddFSLogixCCDLocationProcModel. The class adds nothing itself and only forwards its context to
 * BaseSetFSLogixProc.
 */
using RASAdminEngine.Processes.FSLogixProc;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.FSLogixProc
{
    [SignalRCommand("Add", "FSLogixCCDLocation", typeof(AddFSLogixCCDLocationProc), typeof(AddFSLogixCCDLocationProcModel), APIVersion.v5)]
    public class AddFSLogixCCDLocationProc : BaseSetFSLogixProc<AddFSLogixCCDLocationProcModel>
    {
        public AddFSLogixCCDLocationProc(Context context) : base(context) {}
    }
}
