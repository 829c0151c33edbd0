/*
 * Creates a tunneling policy through the generic NewListObjProc. The model collects the IP, the
 * publish type and optional lists of RD Session Host pool and host IDs. UpdateObject copies these
 * onto the new TunnelingPolicy.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.TunnelingPolicyProc
{
    public class NewTunnelingPolicyProcModel : ListObjInputModel<TunnelingPolicy>
    {
        [Parameter(Mandatory = false)]
        public RDSessionHostsType PublishType { get; set; } = RDSessionHostsType.AllRDSessionHostsInSite;

        public NewTunnelingPolicyProcModel() : base()
        {
            // The inherited m_Install flag is set to false in the constructor, before any
            // parameter is bound.
            this.m_Install = false;
        }

        [Parameter(Mandatory = false)]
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
        /// IP is mandatory here and is stored in m_Name, the same field the Get command uses for
        /// its IP selector.
        /// </summary>
        [Parameter(Mandatory = true)]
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

        [Parameter(Mandatory = false)]
        public uint[] RDSHostPoolIds { get; set; }

        [Parameter(Mandatory = false)]
        public uint[] RDSHostIds { get; set; }

        /// <summary>
        /// Returns false only for a null model. Otherwise IP and PublishType are always written,
        /// and the ID lists are written only when given.
        /// </summary>
        public override bool UpdateObject(TunnelingPolicy model)
        {
            if (model == null)
                return false;

            model.IP = this.IP;
            model.PublishType = this.PublishType;

            // A null array leaves the model's list as it was, while an empty array replaces it
            // with an empty list. ToList creates a new list, so the model does not hold the
            // caller's array.
            if (this.RDSHostPoolIds != null)
                model.RDSHostPoolIds = RDSHostPoolIds.ToList();

            if (this.RDSHostIds != null)
                model.RDSHostIds = RDSHostIds.ToList();

            return true;
        }
    }

    [SignalRCommand("New", "TunnelingPolicy", typeof(NewTunnelingPolicyProc), typeof(NewTunnelingPolicyProcModel), APIVersion.v5)]
    public class NewTunnelingPolicyProc : NewListObjProc<NewTunnelingPolicyProcModel, TunnelingPolicy>
    {
        public NewTunnelingPolicyProc(Context context) : base(context, RASObject.TunnelingPolicy)
        {
        }
    }
}
