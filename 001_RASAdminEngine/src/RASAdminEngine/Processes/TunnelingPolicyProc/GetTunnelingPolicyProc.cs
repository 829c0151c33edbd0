/*
 * Exposes a "Get TunnelingPolicy" command through the generic GetListObjProc, with
 * RASObject.TunnelingPolicy naming the object kind. The model only maps its parameters onto
 * inherited fields: SiteId onto m_SiteId, IP onto m_Name and Id onto m_Id. The generic process
 * does the actual lookup from those fields.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.TunnelingPolicyProc
{
    public class GetTunnelingPolicyProcModel : ListObjInputModel<TunnelingPolicy>
    {
        [Parameter(ParameterSetName = "Name", Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get
            {
                return this.m_SiteId;
            }
            set
            {
                this.m_SiteId = value;
            }
        }

        /// <summary>
        /// IP is kept in the inherited m_Name field, and this model has no separate IP field.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public string IP
        {
            get
            {
                return this.m_Name;
            }
            set
            {
                this.m_Name = value;
            }
        }

        /// <summary>
        /// Id is mandatory only in the "Id" set. In the "Name" set both SiteId and IP are optional.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get
            {
                return this.m_Id;
            }
            set
            {
                this.m_Id = value;
            }
        }

        /// <summary>
        /// With "Name" as the default, a call with no arguments binds to the set whose parameters
        /// are all optional.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Name";
        }
    }

    [SignalRCommand("Get", "TunnelingPolicy", typeof(GetTunnelingPolicyProc), typeof(GetTunnelingPolicyProcModel), APIVersion.v5)]
    public class GetTunnelingPolicyProc : GetListObjProc<GetTunnelingPolicyProcModel, TunnelingPolicy>
    {
        public GetTunnelingPolicyProc(IContext context) : base(context, RASObject.TunnelingPolicy)
        {
        }
    }
}
