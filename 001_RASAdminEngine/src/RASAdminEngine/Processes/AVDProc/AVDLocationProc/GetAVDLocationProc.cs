/*
 * Lists AVD locations through the generic virtual list-object process for RASObject.AVDLocation,
 * setting the model's resource type before processing.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.AVDProc.AVDLocationProc
{
    [SignalRCommand("Get", "AVDLocation", typeof(GetAVDLocationProc), typeof(GetAVDLocationProcModel), APIVersion.v5)]
    public class GetAVDLocationProc : GetVirtualListObjProc<GetAVDLocationProcModel, AVDLocation>
    {
        public GetAVDLocationProc(IContext context) :
            base(context, RASObject.AVDLocation)
        {

        }
        protected override void PreProcess()
        {
            base.PreProcess();
            // Assigned after base.PreProcess has run, so AVDProvider is the value in place when
            // processing continues.
            InputModel.m_ResourceType = ResourceType.AVDProvider;
        }
    }
}
