/*
 * Defines the Get AVDVirtualNetwork command, which lists virtual networks for a provider and
 * location. The model keeps ProviderId in m_Id and Location in m_ExtraParam, the same fields the
 * VM size command uses for its provider set. PreProcess always records the AVDProvider resource
 * type.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDVirtualNetworkProc
{
    public class GetAVDVirtualNetworkProcModel : VirtualListObjInputModel<AVDVirtualNetwork>
    {
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public uint ProviderId
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }

        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public string Location
        {
            get
            {
                return m_ExtraParam;
            }
            set
            {
                m_ExtraParam = value;
            }
        }
        public GetAVDVirtualNetworkProcModel() : base() { }
    }

    [SignalRCommand("Get", "AVDVirtualNetwork", typeof(GetAVDVirtualNetworkProc), typeof(GetAVDVirtualNetworkProcModel), APIVersion.v5)]
    public class GetAVDVirtualNetworkProc : GetVirtualListObjProc<GetAVDVirtualNetworkProcModel, AVDVirtualNetwork>
    {
        public GetAVDVirtualNetworkProc(IContext context) : base(context, Core.RASObject.AVDVirtualNetwork)
        {
        }

        protected override void PreProcess()
        {
            base.PreProcess();
            // The resource type is set after base.PreProcess returns, so this is the value in
            // place when processing continues. This command has no workspace variant.
            InputModel.m_ResourceType = Core.ResourceType.AVDProvider;
        }
    }
}
