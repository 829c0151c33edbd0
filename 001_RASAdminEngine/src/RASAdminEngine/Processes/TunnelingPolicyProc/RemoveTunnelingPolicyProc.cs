/*
 * Removes tunneling policies through RemoveListObjProc. A policy can be selected by Id (the
 * default set), by site and IP, or by a policy object piped in. The model maps each selector onto
 * an inherited field. The process adds a SubProcess hook that refuses to remove the policy whose
 * IP is "<Default>".
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.TunnelingPolicyProc
{
    public class RemoveTunnelingPolicyProcModel : ListObjInputModel<TunnelingPolicy>
    {
        public RemoveTunnelingPolicyProcModel() : base()
        {
            // The inherited m_Uninstall flag is set to false in the constructor, before any
            // parameter is bound.
            this.m_Uninstall = false;
        }

        /// <summary>
        /// SiteId takes position 1, so with positional arguments the IP comes first and the site
        /// second.
        /// </summary>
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

        /// <summary>
        /// Pipeline input is stored in the untyped m_InputObject and cast back to TunnelingPolicy
        /// when read.
        /// </summary>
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
        /// Unlike the Get command, this defaults to the "Id" set, where Id is mandatory. An
        /// ambiguous call therefore needs an Id rather than matching every policy.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }

    [SignalRCommand("Remove", "TunnelingPolicy", typeof(RemoveTunnelingPolicyProc), typeof(RemoveTunnelingPolicyProcModel), APIVersion.v5)]
    public class RemoveTunnelingPolicyProc : RemoveListObjProc<RemoveTunnelingPolicyProcModel, TunnelingPolicy>
    {
        public RemoveTunnelingPolicyProc(Context context) : base(context, RASObject.TunnelingPolicy)
        {
        }

        /// <summary>
        /// A null object is skipped without error. For any other object, the only check here is the
        /// default-policy guard.
        /// </summary>
        protected override void SubProcess(RASListObj obj)
        {
            if (obj == null)
                return;

            TunnelingPolicy policy = (TunnelingPolicy)obj;

            // The compare is culture-aware and ignores case, so an IP of "<default>" or
            // "<DEFAULT>" is also treated as the default policy.
            if (String.Compare("<Default>", policy.IP, StringComparison.CurrentCultureIgnoreCase) == 0)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_DEFAULT_TUNNELINGPOLICY_CANNOT_BE_REMOVED);
        }
    }
}
