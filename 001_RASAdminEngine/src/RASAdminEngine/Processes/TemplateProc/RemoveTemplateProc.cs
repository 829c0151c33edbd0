/*
 * Deletes a template chosen by name and optional site, by id, or by a piped template, and ObjType
 * is required in every set. RemoveTemplateProc fetches the template through the base get logic and
 * refuses linked-clone templates unless DeleteAllCreatedHosts is present. It then asks
 * VDIProcessHelper to delete the template by table, name and id.
 */
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.TemplateProc
{
    public class RemoveTemplateProcModel : ListObjInputModel<Core.OutputModels.Template.Template>
    {
        [Parameter(ParameterSetName = NameParameterSetName, Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public new string Name { get => m_Name; set => m_Name = value; }

        [Parameter(ParameterSetName = NameParameterSetName, Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId { get => m_SiteId; set => m_SiteId = value; }

        [Parameter(ParameterSetName = IdParameterSetName, Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id { get => m_Id; set => m_Id = value; }

        [Parameter(ParameterSetName = InputObjectParameterSetName, Mandatory = true, ValueFromPipeline = true,
            Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new Core.OutputModels.Template.Template InputObject
        {
            get => (Core.OutputModels.Template.Template) m_InputObject;
            set => m_InputObject = value;
        }

        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public TemplateObjType ObjType { get; set; }

        /// <summary>
        /// Hidden from REST and serialized through SwitchParameterConverter. It both allows a
        /// linked-clone template to be deleted and is passed on to the delete call.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter DeleteAllCreatedHosts { get; set; }

        public override string DefaultParameterSetName()
        {
            return IdParameterSetName;
        }
    }

    [SignalRCommand(Verbs.Remove, Nouns.Template, typeof(RemoveTemplateProc), typeof(RemoveTemplateProcModel), APIVersion.v5)]
    public class RemoveTemplateProc : GetListObjProc<RemoveTemplateProcModel, Core.OutputModels.Template.Template>
    {
        private readonly VDIProcessHelper VDIProcessHelper;

        public RemoveTemplateProc(IContext context) : base(context, RASObject.NoTable)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override void PreProcess()
        {
            // Sets the table from ObjType, and the delete below passes this table on.
            m_TableId = (RASObject)InputModel.ObjType;
        }

        protected override object BeginProcess()
        {
            // The base result is cast to a single Template. When it is null nothing is deleted,
            // and null is still returned.
            Core.OutputModels.Template.Template template = (Core.OutputModels.Template.Template)base.BeginProcess();
            if (template != null)
            {
                // A template whose CloneMethod is LinkedClone is deleted only when the switch is
                // set; a template with no clone method or another one is deleted either way.
                if (template.CloneMethod.HasValue && template.CloneMethod.Value == CloneMethod.LinkedClone &&
                    !InputModel.DeleteAllCreatedHosts)
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_DELETE_LINKED_CLONE_VDI_TEMPLATE);
                VDIProcessHelper.DelVDITemplateObj(m_TableId, template.Name, template.Id, InputModel.DeleteAllCreatedHosts);
            }
            return null;
        }
    }
}
