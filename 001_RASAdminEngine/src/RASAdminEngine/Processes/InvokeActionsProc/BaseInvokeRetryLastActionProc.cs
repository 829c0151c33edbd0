/*
 * Retry-last-action command for AVD, RDS and VDI templates. The public properties map onto the
 * shared base fields, with TemplateId stored in m_Id. Validation checks the type and the provider.
 * The process hands the identifiers, the raw type id and the site id resolved by the base
 * PreProcess to the command helper.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Parsing;
using System.Management.Automation;

namespace RASAdminEngine.Processes.InvokeActionsProc
{
    public class InvokeRetryLastActionProcModel : BaseInvokeActionsProcModel
    {
        [Parameter(Mandatory = true)]
        public RetryLastActionObjType ObjType
        {
            get => (RetryLastActionObjType)m_ObjType;
            internal set => m_ObjType = (ActionObjType)value;
        }

        [Parameter(Mandatory = true)]
        [Core.Attributes.ValidateRange]
        public uint TemplateId
        {
            // TemplateId shares storage with the base Id field, which BeginProcess passes as the
            // first argument to the helper.
            get => m_Id;
            internal set => m_Id = value;
        }

        [Parameter(Mandatory = true)]
        [Core.Attributes.ValidateRange]
        public uint ProviderId
        {
            get => m_ProviderId;
            internal set => m_ProviderId = value;
        }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange]
        public uint SiteId
        {
            get => m_SiteId;
            internal set => m_SiteId = value;
        }

        public InvokeRetryLastActionProcModel() : base(CommandAction.RetryLastAction) { }

        public override bool ValidateInputModel()
        {
            // Rejects any type other than the three template kinds, then requires a nonzero
            // ProviderId. TemplateId is not checked here.
            if (m_ObjType != ActionObjType.AVDTemplate &&
                m_ObjType != ActionObjType.RDSTemplate &&
                m_ObjType != ActionObjType.VDITemplate)
                throw new Core.Exceptions.RASInputModelValidationException(Core.ResourceName.IDS_INVOKE_RETRYLASTACTION_INCORRECT_TYPE, m_ObjType.ToString());

            if (m_ProviderId == 0)
                throw new Core.Exceptions.RASInputModelValidationException(Core.ResourceName.IDS_GENERIC_MISSING_PARAMETER, nameof(ProviderId));

            return true;
        }
    }

    public class InvokeRetryLastActionProc : BaseInvokeCommandProc<InvokeRetryLastActionProcModel>
    {
        public InvokeRetryLastActionProc(IContext context) : base(context) { }

        protected override object BeginProcess()
        {
            // The argument order differs from Repair: id, provider, raw type id, then site id.
            return commandProcessHelper.RetryLastAction(
                InputModel.m_Id,
                InputModel.m_ProviderId,
                InputModel.m_ObjTypeId,
                InputModel.m_SiteId);
        }
    }
}
