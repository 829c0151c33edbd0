/*
 * Updates an existing tunneling policy through SetListObjProc, selecting it by Id, by site and IP,
 * or from the pipeline, as the remove command does. UpdateObject changes only what the caller
 * supplied: nullable values and null or empty checks leave a stored field as it was when its
 * parameter is absent. The default policy's IP cannot be changed, but its other fields can. The
 * model does not override DefaultParameterSetName.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.TunnelingPolicyProc
{
    public class SetTunnelingPolicyProcModel : ListObjInputModel<TunnelingPolicy>
    {
        [Parameter(Position = 1, ParameterSetName = "Name", Mandatory = false)]
        [ValidateRange]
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

        [Parameter(Mandatory = false, Position = 0, ParameterSetName = "Name")]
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

        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Id")]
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

        [Parameter(ParameterSetName = "InputObject", Mandatory = false, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public TunnelingPolicy InputObject
        {
            get
            {
                return (TunnelingPolicy)this.m_InputObject;
            }
            set
            {
                this.m_InputObject = value;
            }
        }

        /// <summary>
        /// NewIP is separate from IP because IP selects which policy to update, while NewIP is the
        /// value to write.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string NewIP { get; set; }

        /// <summary>
        /// This is nullable so that an omitted parameter can be told apart from an explicit value.
        /// </summary>
        [Parameter(Mandatory = false)]
        public RDSessionHostsType? PublishType { get; set; }

        [Parameter(Mandatory = false)]
        public uint[] RDSHostPoolIds { get; set; }

        [Parameter(Mandatory = false)]
        public uint[] RDSHostIds { get; set; }

        public override bool UpdateObject(TunnelingPolicy model)
        {
            if (model == null)
                return false;

            // A null or empty NewIP means no change, so this command cannot clear the IP.
            if (!string.IsNullOrEmpty(this.NewIP))
            {
                // The check uses the model's current IP, before any change. If the selected policy
                // is "<Default>" (in any case), a rename throws before anything is written.
                if (string.Compare("<Default>", model.IP, StringComparison.CurrentCultureIgnoreCase) == 0)
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_DEFAULT_TUNNELINGPOLICY_IP_CANNOT_BE_UPDATED);

                model.IP = this.NewIP;
            }

            // If PublishType was not passed, it is null and the stored value is kept. If it was
            // passed, the given value replaces the stored one.
            model.PublishType = this.PublishType ?? model.PublishType;

            // A null array keeps the existing list, while an empty array replaces it with an empty
            // list, which removes all entries.
            if (this.RDSHostPoolIds != null)
                model.RDSHostPoolIds = RDSHostPoolIds.ToList();

            if (this.RDSHostIds != null)
                model.RDSHostIds = this.RDSHostIds.ToList();

            return true;
        }
    }

    [SignalRCommand("Set", "TunnelingPolicy", typeof(SetTunnelingPolicyProc), typeof(SetTunnelingPolicyProcModel), APIVersion.v5)]
    public class SetTunnelingPolicyProc : SetListObjProc<SetTunnelingPolicyProcModel, TunnelingPolicy>
    {
        public SetTunnelingPolicyProc(Context context) : base(context, RASObject.TunnelingPolicy)
        {
        }
    }
}
