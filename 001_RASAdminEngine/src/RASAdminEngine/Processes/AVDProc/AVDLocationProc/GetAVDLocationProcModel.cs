/*
 * Input model for listing the AVD locations of one provider, keeping the mandatory ProviderId in
 * the inherited m_Id field.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.AVD;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDLocationProc
{
    public class GetAVDLocationProcModel : VirtualListObjInputModel<AVDLocation>
    {
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        [ValidateRange(0u, uint.MaxValue)]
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

        public GetAVDLocationProcModel() : base() { }
    }
}
