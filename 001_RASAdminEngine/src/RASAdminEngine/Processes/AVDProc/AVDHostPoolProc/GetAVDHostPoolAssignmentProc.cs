/*
 * Lists the assignments of one AVD host pool by reusing the host pool get command and its
 * selectors, then reading the Assignments of the pool it returns.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.AVDProc.AVDHostPoolProc
{
    public class GetAVDHostPoolAssignmentProcModel : GetAVDHostPoolProcModel
    {
        
        /// <summary>
        /// Overrides the inherited Name default, so a call with no explicit parameter set resolves
        /// by Id.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }

    [SignalRCommand("Get", "AVDHostPoolAssignment", typeof(GetAVDHostPoolAssignmentProc), typeof(GetAVDHostPoolAssignmentProcModel), APIVersion.v5)]
    public class GetAVDHostPoolAssignmentProc : GetAVDHostPoolProc
    {
        public GetAVDHostPoolAssignmentProc(IContext context) :
            base(context)
        {

        }
        protected override Object BeginProcess()
        {
            // The cast needs base.BeginProcess to yield one AVDHostPool; only its Assignments are
            // returned, not the pool itself.
            var avdHostPool = (AVDHostPool)base.BeginProcess();
            return avdHostPool.Assignments;
        }

    }
}
