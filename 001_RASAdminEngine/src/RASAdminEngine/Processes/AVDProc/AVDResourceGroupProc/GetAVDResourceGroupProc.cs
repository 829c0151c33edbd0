/*
 * Defines the Get AVDResourceGroup command for listing the resource groups of one provider. The
 * model stores ProviderId in the inherited m_Id field. The process tags the generic virtual list
 * process with RASObject.AVDResourceGroup.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDResourceGroupProc
{
    
        public class GetAVDResourceGroupProcModel : VirtualListObjInputModel<AVDResourceGroup>
        {
            /// <summary>
            /// This parameter is marked as an object selector, unlike the same parameter on the New
            /// AVDResourceGroup command.
            /// </summary>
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

            public GetAVDResourceGroupProcModel() : base() { }
        }

        [SignalRCommand("Get", "AVDResourceGroup", typeof(GetAVDResourceGroupProc), typeof(GetAVDResourceGroupProcModel), APIVersion.v5)]
        public class GetAVDResourceGroupProc : GetVirtualListObjProc<GetAVDResourceGroupProcModel, AVDResourceGroup>
        {
            public GetAVDResourceGroupProc(IContext context) : base(context, Core.RASObject.AVDResourceGroup)
            {
            }
        }
    
}
