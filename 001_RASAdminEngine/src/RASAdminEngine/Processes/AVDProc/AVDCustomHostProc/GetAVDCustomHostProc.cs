/*
 * Lists the custom hosts of one AVD provider. PreProcess tags the request's resource type as an
 * AVD provider before the base list query runs. BeginProcess then filters that query's result:
 * unless ShowHostsInHostPool is given, only hosts with no host pool are returned.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.Process;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDCustomHostProc
{
    public class GetAVDCustomHostProcModel : VirtualListObjInputModel<AVDCustomHost>
    {
        /// <summary>
        /// AVD Provider Id
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public uint ProviderId { get => m_Id; set => m_Id = value; }

        /// <summary>
        /// When this switch is absent, hosts that belong to a host pool are dropped from the
        /// result.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public SwitchParameter ShowHostsInHostPool { get; set; }
    }

    /// <summary>
    /// This process allows admin to get specified custom hosts or all custom hosts on AVD server
    /// </summary>
    [SignalRCommand("Get", "AVDCustomHost", typeof(GetAVDCustomHostProc), typeof(GetAVDCustomHostProcModel), APIVersion.v5)]
    public class GetAVDCustomHostProc : GetVirtualListObjProc<GetAVDCustomHostProcModel, AVDCustomHost>
    {
        public GetAVDCustomHostProc(IContext context) : base(context, Core.RASObject.AVDCustomHost)
        {
        }

        protected override void PreProcess()
        {
            base.PreProcess();
            InputModel.m_ResourceType = Core.ResourceType.AVDProvider;
        }
        protected override object BeginProcess()
        {
            // Each item of the base list is cast to AVDCustomHost, so any other item type throws
            // here.
            var vmHosts = ((IList)base.BeginProcess()).Cast<AVDCustomHost>().ToList();
            // For example, with hosts whose HostPool is "" and "PoolA", only the first is kept
            // unless the switch is present.
            return InputModel.ShowHostsInHostPool.IsPresent ? vmHosts : vmHosts.Where(h => h.HostPool == "").ToList();
        }
    }
}
