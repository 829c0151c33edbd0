/*
 * Before the inherited set flow runs, checks that any template an RDS host pool update refers to
 * is an RDS template. The template ID comes from the Template object when one is given, else from
 * TemplateId, and an ID of 0 skips the check. A template of any other type throws an
 * invalid-argument error, so base.BeginProcess is never reached.
 */
using System.Management.Automation;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Template;
using Newtonsoft.Json;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.RDSProc
{
    [SignalRCommand(Verb.Set, RASObject.RDSHostPool, typeof(SetRDSHostPoolProc), typeof(SetRDSHostPoolProcModel), RASAdminEngine.Core.Interfaces.APIVersion.v5)]
    public class SetRDSHostPoolProc : SetListObjProc<SetRDSHostPoolProcModel, Core.OutputModels.RDSHostPool>
    {
        public const string ParameterSet_Name = "Name";
        public SetRDSHostPoolProc(IContext context) : base(context, RASObject.RDSHostPool)
        {

        }

        protected override object BeginProcess()
        {
            // Template wins over TemplateId: with Template.Id = 7 and TemplateId = 3 the ID is 7,
            // and with both unset the null TemplateId falls back to 0.
            uint tmplId = InputModel.Template == null ? InputModel.TemplateId ?? 0 : InputModel.Template.Id;

            if (tmplId != 0)
            {
                var template = (RASAdminEngine.Core.OutputModels.Template.Template)ListsProcessHelper.GetListObjByID(RASObject.RDSTemplate, tmplId);
                if (template.ObjType != TemplateObjType.RDSTemplate)
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_ONLY_RAS_RDSH_TEMPLATES_CAN_BE_USED);
                }
            }
            return base.BeginProcess();
        }
    }
}
