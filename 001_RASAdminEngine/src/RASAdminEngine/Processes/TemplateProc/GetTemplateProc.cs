/*
 * Fetches templates by Name and SiteId, or by Id, from the table that matches ObjType. It is
 * exposed as the SignalR command Get Template for API v5. There is no piped input set here, so the
 * table always comes from the ObjType parameter.
 */
using System.Linq;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Exceptions;
using Parameter = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.TemplateProc
{
    public class GetTemplateProcModel : ListObjInputModel<Core.OutputModels.Template.Template>
    {
        [Parameter(ParameterSetName = "Name")]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(ParameterSetName = "Name", Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// ObjType has no parameter set, so it is mandatory in both Name and Id; without it
        /// PreProcess has no table to use.
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public TemplateObjType ObjType { get; set; }

        public override string DefaultParameterSetName()
        {
            // The Name set is the default and Name is not mandatory, so a call can give only
            // ObjType and optionally SiteId.
            return "Name";
        }
    }

    [SignalRCommand("Get", "Template", typeof(GetTemplateProc), typeof(GetTemplateProcModel), APIVersion.v5)]
    public class GetTemplateProc : GetListObjProc<GetTemplateProcModel, Core.OutputModels.Template.Template>
    {
        public GetTemplateProc(IContext context)
            : base(context, RASObject.NoTable)
        {
            // NoTable: PreProcess sets the table from the object type
        }

        protected override void PreProcess()
        {
            // The cast maps the template type numerically onto RASObject. This replaces the
            // NoTable passed to the base constructor before the base lookup runs.
            m_TableId = (RASObject)(InputModel.ObjType);
        }
    }
}
