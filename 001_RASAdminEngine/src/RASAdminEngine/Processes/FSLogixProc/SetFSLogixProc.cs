/*
 * Registers the Set FSLogix command for API v5, binding SetFSLogixProcModel as its input. All
 * processing comes from BaseSetFSLogixProc; this class adds only its constructor.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.FSLogixProc
{
    [SignalRCommand(SignalRCommand.Set, SignalRCommand.FSLogix, typeof(SetFSLogixProc), typeof(SetFSLogixProcModel), APIVersion.v5)]
    public class SetFSLogixProc : BaseSetFSLogixProc<SetFSLogixProcModel>
    {
        public SetFSLogixProc(IContext context) : base(context)
        {
        }
    }
}
