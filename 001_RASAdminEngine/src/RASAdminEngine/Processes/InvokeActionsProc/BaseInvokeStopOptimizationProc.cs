/*
 * Stop-optimization command for AVD, RDS and VDI hosts and templates. The model maps ObjType,
 * ProviderId and HostId onto the base fields. Validation requires one of six types, a nonzero
 * provider and a host id. The process passes the provider, the host id and the raw type id to the
 * helper. The site id filled in by the base PreProcess is not forwarded.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Parsing;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.InvokeActionsProc
{
    public class InvokeStopOptimizationProcModel : BaseInvokeActionsProcModel
    {
        [Parameter(Mandatory = true)]
        public StopOptimizationObjType ObjType
        {
            get => (StopOptimizationObjType)m_ObjType;
            internal set => m_ObjType = (ActionObjType)value;
        }

        [Parameter(Mandatory = true)]
        [Core.Attributes.ValidateRange]
        public uint ProviderId
        {
            get => m_ProviderId;
            internal set => m_ProviderId = value;
        }

        [Parameter(Mandatory = true)]
        [System.Management.Automation.ValidateNotNullOrEmpty]
        public string HostId
        {
            get => m_HostId;
            internal set => m_HostId = value;
        }

        public InvokeStopOptimizationProcModel() : base(CommandAction.StopOptimization) { }

        public override bool ValidateInputModel()
        {
            // The accepted set is the host and template kinds of AVD, RDS and VDI. Any other type
            // fails, and its name is included in the message.
            if (m_ObjType != ActionObjType.AVDHost &&
                m_ObjType != ActionObjType.AVDTemplate &&
                m_ObjType != ActionObjType.RDSHost &&
                m_ObjType != ActionObjType.RDSTemplate &&
                m_ObjType != ActionObjType.VDIHost &&
                m_ObjType != ActionObjType.VDITemplate)
                throw new Core.Exceptions.RASInputModelValidationException(Core.ResourceName.IDS_INVOKE_STOPOPTIMIZATION_INCORRECT_TYPE, m_ObjType.ToString());

            if (m_ProviderId == 0)
                throw new Core.Exceptions.RASInputModelValidationException(Core.ResourceName.IDS_GENERIC_MISSING_PARAMETER, nameof(ProviderId));
            // A null or empty host id is rejected here as well as by its parameter attribute.
            if (String.IsNullOrEmpty(m_HostId))
                throw new Core.Exceptions.RASInputModelValidationException(Core.ResourceName.IDS_GENERIC_MISSING_PARAMETER, nameof(HostId));

            return true;
        }
    }

    public class InvokeStopOptimizationProc : BaseInvokeCommandProc<InvokeStopOptimizationProcModel>
    {
        public InvokeStopOptimizationProc(IContext context) : base(context) { }

        protected override object BeginProcess()
        {
            // The arguments are provider, host id and raw type id, in that order.
            return commandProcessHelper.StopOptimization(
                InputModel.m_ProviderId,
                InputModel.m_HostId,
                InputModel.m_ObjTypeId);
        }
    }
}
