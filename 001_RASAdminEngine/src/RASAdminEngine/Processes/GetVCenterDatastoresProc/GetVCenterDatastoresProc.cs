/*
 * Returns vCenter datastores for either a provider or a template, depending on which PowerShell
 * parameter set the caller bound. The provider set takes only a provider id. The template set
 * takes a template id plus a template object type, and validation refuses AVD templates. The
 * constructor builds one VCenterProcessHelper from the current session, and BeginProcess sends the
 * chosen ids to it.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Process;
using System.Management.Automation;
using static RASAdminEngine.Core.AdminEngineConstants;

namespace RASAdminEngine.Processes.GetVCenterDatastoresProc
{
    public class GetVCenterDatastoresProcModel : BaseInputModel<VCenterDatastore>
    {
        [Parameter(ParameterSetName = ParameterSetName_Provider, Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public uint ProviderId { get; set; }

        [Parameter(ParameterSetName = ParameterSetName_Template, Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public uint TemplateId { get; set; }

        [Parameter(ParameterSetName = ParameterSetName_Template, Mandatory = true, Position = 1)]
        [RASOptions(ObjectSelector = true)]
        public TemplateObjType TemplateObjType { get; set; }

        public override bool ValidateInputModel()
        {
            // AVD templates are refused with an invalid-operation error. Any other type falls
            // through to the base class checks.
            if (TemplateObjType == TemplateObjType.AVDTemplate)
                throw new RASOperationExceptionWithParams(Core.Exceptions.ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_TEMPLATE_OBJECT_TYPE_IS_NOT_SUPPORTED_BY, "AVD", "VCenter Datastores");
            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Get", "VCenterDatastores", typeof(GetVCenterDatastoresProc), typeof(GetVCenterDatastoresProcModel), APIVersion.v5)]
    public class GetVCenterDatastoresProc : BaseProcess<GetVCenterDatastoresProcModel>
    {
        protected VCenterProcessHelper VCenterProcessHelper { get; set; }

        public GetVCenterDatastoresProc(IContext context) : base(context)
        {
            VCenterProcessHelper = new VCenterProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case ParameterSetName_Provider:
                    return VCenterProcessHelper.GetVCenterDatastoresByProviderId(InputModel.ProviderId);

                case ParameterSetName_Template:
                    // The enum is cast to its numeric value because the helper takes the template
                    // type as a uint.
                    return VCenterProcessHelper.GetVCenterDatastoresByTemplateId(InputModel.TemplateId, (uint)InputModel.TemplateObjType);
            }

            // Reached only when the bound set name matches neither case, so an unknown set ends in
            // a bad-parameter-set error instead of a result.
            throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidArgument, Core.ResourceName.IDS_BAD_PARAMETER_SET_NAME);
        }
    }
}
