/*
 * Repair command for AVD hosts, workspaces, host pools and templates. The public parameters are
 * views over the base model's internal fields. ValidateInputModel checks the type and the
 * identifiers that type requires. InvokeRepairProc forwards the raw type id, every identifier and
 * the site id, as prepared by the base PreProcess, to the command helper.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Parsing;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.InvokeActionsProc
{
    public class InvokeRepairProcModel : BaseInvokeActionsProcModel
    {
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public RepairObjType ObjType
        {
            // The casts between RepairObjType and ActionObjType go by underlying value, so both
            // enums must use the same number for the same kind of object.
            get => (RepairObjType)m_ObjType;
            set => m_ObjType = (ActionObjType)value;
        }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange]
        public uint Id
        {
            get => m_Id;
            set => m_Id = value;
        }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateNotNullOrEmpty]
        public string AzureId
        {
            get => m_AzureId;
            set => m_AzureId = value;
        }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange]
        public uint HostPoolId
        {
            get => m_HostPoolId;
            set => m_HostPoolId = value;
        }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange]
        public uint ProviderId
        {
            get => m_ProviderId;
            set => m_ProviderId = value;
        }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange]
        public uint SiteId
        {
            get => m_SiteId;
            set => m_SiteId = value;
        }

        public InvokeRepairProcModel() : base(CommandAction.Repair) { }

        public override bool ValidateInputModel()
        {
            // Only these four types are accepted. Any other type fails, and its name is included
            // in the message.
            if (m_ObjType != ActionObjType.AVDHost &&
                m_ObjType != ActionObjType.AVDWorkspace &&
                m_ObjType != ActionObjType.AVDHostPool &&
                m_ObjType != ActionObjType.AVDTemplate)
                throw new RASInputModelValidationException(ResourceName.IDS_INVOKE_REPAIR_INCORRECT_TYPE, m_ObjType.ToString());

            // The required identifiers depend on the type. A host needs AzureId and a nonzero
            // HostPoolId. A template needs a nonzero ProviderId. A workspace or host pool needs a
            // nonzero Id. Zero counts as missing for the numeric fields.
            if (m_ObjType == ActionObjType.AVDHost)
            {
                if (String.IsNullOrEmpty(m_AzureId))
                    throw new RASInputModelValidationException(ResourceName.IDS_GENERIC_MISSING_PARAMETER, nameof(AzureId));
                if (m_HostPoolId == 0)
                    throw new RASInputModelValidationException(ResourceName.IDS_GENERIC_MISSING_PARAMETER, nameof(HostPoolId));
            }
            else if (m_ObjType == ActionObjType.AVDTemplate)
            {
                if (m_ProviderId == 0)
                    throw new RASInputModelValidationException(ResourceName.IDS_GENERIC_MISSING_PARAMETER, nameof(ProviderId));
            }
            else
            {
                if (m_Id == 0)
                    throw new RASInputModelValidationException(ResourceName.IDS_GENERIC_MISSING_PARAMETER, nameof(Id));
            }

            return true;
        }
    }

    public class InvokeRepairProc : BaseInvokeCommandProc<InvokeRepairProcModel>
    {
        public InvokeRepairProc(IContext context) : base(context) { }

        protected override object BeginProcess()
        {
            // Every identifier is passed whatever the type. Fields the caller did not set stay at
            // 0 or null; for example, Id stays 0 for a host repair that omits it.
            return commandProcessHelper.Repair(
                InputModel.m_ObjTypeId,
                InputModel.m_Id,
                InputModel.m_AzureId,
                InputModel.m_HostPoolId,
                InputModel.m_ProviderId,
                InputModel.m_SiteId
                );
        }
    }
}
