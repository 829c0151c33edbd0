/*
 * Removes a license key from a template, using the piped template's object type for the table when
 * one is given and ObjType otherwise.
 */
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.TemplateProc
{
    public class RemoveTemplateLicenseKeyProc : SetListObjProc<RemoveTemplateLicenseKeyProcModel, Core.OutputModels.Template.Template>
    {
        public RemoveTemplateLicenseKeyProc(Core.Context context) : base(context, Core.RASObject.NoTable)
        {
        }

        protected override void PreProcess()
        {
            m_TableId = (Core.RASObject)(InputModel.InputObject?.ObjType ?? InputModel.ObjType);
        }
    }
}
