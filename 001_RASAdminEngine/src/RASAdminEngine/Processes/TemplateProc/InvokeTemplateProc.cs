/*
 * Runs a command on a VDI template: entering maintenance, exiting maintenance, or recreating its
 * hosts. The model chooses the template by Name and SiteId, by Id, or by a piped object, and
 * ObjType picks the table. ValidateInputModel rejects switch combinations that do not belong to
 * the chosen command, before the base checks. BeginProcess loads the template through the base
 * lookup and passes it, with its type, to the matching VDIProcessHelper call. It returns nothing
 * either way.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using Parameter = System.Management.Automation.ParameterAttribute;
using SwitchParameter = System.Management.Automation.SwitchParameter;
using Exceptions = RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.TemplateProc
{
    public class InvokeTemplateProcModel : ListObjInputModel<Core.OutputModels.Template.Template>
    {
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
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
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        new public Core.OutputModels.Template.Template InputObject
        {
            get { return (Core.OutputModels.Template.Template)m_InputObject; }
            set { m_InputObject = value; }
        }

        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public TemplateObjType ObjType { get; set; }

        /// <summary>
        /// Mandatory in every parameter set but hidden from REST callers. It decides which helper
        /// call BeginProcess makes.
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        public TemplateCmd Command { get; set; }

        [Parameter]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter ForceStopUpdateHosts { get; set; }

        /// <summary>
        /// A single host to recreate. It is only accepted with RecreateHosts and is mutually
        /// exclusive with RecreateAllHosts.
        /// </summary>
        [Parameter]
        public string VDIHostId { get; set; }

        [Parameter]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter RecreateAllHosts { get; set; }

        /// <summary>
        /// Null means no version was given; BeginProcess turns that into 0.
        /// </summary>
        uint? dv = null;
        [Parameter]
        public uint? TemplateVersionId
        {
            get => dv;
            set { dv = value; }
        }

        [Parameter]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter CreateTemplateVersion { get; set; }
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
        /// <summary>
        /// The checks run in order, so the first broken rule decides which error is thrown. For
        /// example, RecreateHosts with ForceStopUpdateHosts and no host option fails on the first
        /// rule, not the third.
        /// </summary>
        public override bool ValidateInputModel()
        {
            // If we use RecreateHosts, we must use either of the options --all or --vdihostid
            if (Command == TemplateCmd.RecreateHosts && (!RecreateAllHosts && string.IsNullOrEmpty(VDIHostId)
                || (bool)RecreateAllHosts && !string.IsNullOrEmpty(VDIHostId)))
            {
                    throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidArgument, 
                        ResourceName.IDS_INVALID_PARAMETERS_PASS_A_VDIHOST);
            }

            // If we use Enter/ExitMaintanence, we cannot use either of the options --all or --vdihostid
            if ((Command == TemplateCmd.EnterMaintenance || Command == TemplateCmd.ExitMaintenance) &&
                ((bool)RecreateAllHosts || !string.IsNullOrEmpty(VDIHostId)))
            {
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_PARAMETERS_VDIHOSTID);
            }

            // If we use --forcestopupdatehosts with RecreateHosts, throw error.
            if (Command == TemplateCmd.RecreateHosts && (bool)ForceStopUpdateHosts)
            {
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_PARAMETERS_FORCE_STOP_UPDATE_HOSTS);
            }

            // If we use --createtemplateversion without ExitMaintenance, throw error.
            if (Command != TemplateCmd.ExitMaintenance && CreateTemplateVersion == true)
            {
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_PARAMETERS_CREATE_TEMPLATE_VERSION);
            }

            // If we use --TemplateVersionId with ExitMaintenance, throw error.
            if (Command == TemplateCmd.ExitMaintenance && TemplateVersionId != null)
            {
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidArgument, 
                    ResourceName.IDS_INVALID_PARAMETERS_TEMPLATE_VERSIONID);
            }

            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Invoke", "Template", typeof(InvokeTemplateProc), typeof(InvokeTemplateProcModel), APIVersion.v5)]
    public class InvokeTemplateProc : GetListObjProc<InvokeTemplateProcModel, Core.OutputModels.Template.Template>
    {
        private readonly VDIProcessHelper VDIProcessHelper;

        public InvokeTemplateProc(Context context) : base(context, RASObject.NoTable)
        {
            // NoTable: PreProcess sets the table from the object type
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override void PreProcess()
        {
            // InputObject can be provided as input of write-up command. In this case we should be able to get the correct object type:
            m_TableId = (RASObject)InputModel.ObjType;
        }

        protected override object BeginProcess()
        {
            // A null result means no template matched the selector, and then no command is run.
            Core.OutputModels.Template.Template template = (Core.OutputModels.Template.Template)base.BeginProcess();
            if (template != null)
            {
                // A missing version becomes 0; a TemplateVersionId of 5 is passed as 5.
                uint templateVersionId = InputModel.TemplateVersionId ?? 0;

                // There is no default branch, so any command value not listed here does nothing
                // and no error is raised.
                switch (InputModel.Command)
                {
                    case TemplateCmd.EnterMaintenance:
                        VDIProcessHelper.PutVDITemplateInMaintenanceMode((RASObject)InputModel.ObjType, template, templateVersionId);
                        break;
                    case TemplateCmd.RecreateHosts:
                        // VDIHostId and RecreateAllHosts reach the helper exactly as validated, so
                        // only one of them is set.
                        VDIProcessHelper.RecreateVDITemplateHosts((RASObject)InputModel.ObjType, template, templateVersionId,
                                                                                InputModel.VDIHostId, (bool)InputModel.RecreateAllHosts);
                        break;
                    case TemplateCmd.ExitMaintenance:
                        VDIProcessHelper.ExitVDITemplateFromMaintenanceMode((RASObject)InputModel.ObjType, template, 
                            (bool)InputModel.ForceStopUpdateHosts, (bool)InputModel.CreateTemplateVersion);
                        break;                    
                }
            }
            // The command is only carried out, so the caller gets no output object even on
            // success.
            return null;
        }
    }
}
