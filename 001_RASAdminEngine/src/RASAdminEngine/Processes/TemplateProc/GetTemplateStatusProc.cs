/*
 * Reads the runtime status of templates and fills in each one's guest power state. PreProcess
 * first narrows the shared helper from all server types to the one matching ObjType, so that call
 * must come before BeginProcess. BeginProcess starts a fresh status list and branches on the
 * parameter set. It fetches one status by name, by Id or by the piped template's Id; a Name set
 * with no name fetches every status for the site. PostProcess then walks the list gathered in
 * BeginProcess and asks the helper for the power state of each entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.OutputModels.Template.TemplateStatus;
using RASAdminEngine.Core.Process;
using Exceptions = RASAdminEngine.Core.Exceptions;
using Context = RASAdminEngine.Core.Context;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Processes.TemplateProc;
using Parameter = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.TemplateProc
{
    public class GetTemplateStatusProcModel : BaseInputModel
    {
        /// <summary>
        /// Shared between BeginProcess, which fills it, and PostProcess, which enriches each entry.
        /// It holds only TemplateStatus objects.
        /// </summary>
        internal IList statuses;

        [Parameter(ParameterSetName = "Name", Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get; set; }

        [Parameter(ParameterSetName = "Id", Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = false, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        new public Core.OutputModels.Template.Template InputObject { get; set; }

        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public TemplateObjType ObjType { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }
    }

    [SignalRCommand("Get", "TemplateStatus", typeof(GetTemplateStatusProc), typeof(GetTemplateStatusProcModel), APIVersion.v5)]
    public class GetTemplateStatusProc : BaseProcess<GetTemplateStatusProcModel>
    {
        /// <summary>
        /// Created for every server type, then narrowed in PreProcess once ObjType is known.
        /// </summary>
        private readonly StatusProcessHelper StatusProcessHelper;

        public GetTemplateStatusProc(Context context) : base(context)
        {
            this.StatusProcessHelper = new StatusProcessHelper(CurrentSession, RASServerType.All);
        }

        protected override void PreProcess()
        {
            // The base preprocessing runs before the server type is set, so the helper is only
            // narrowed after it.
            base.PreProcess();
            StatusProcessHelper.m_ServerType = TemplateObjTypeToRASServertype.Convert(InputModel.ObjType);
        }

        protected override object BeginProcess()
        {
            // A new list is made on every run, so a reused model does not carry statuses over. Its
            // generic argument also tells the helper which status type to build.
            InputModel.statuses = new List<TemplateStatus>();
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    if(InputModel.Name != null)
                        return AddStatus(StatusProcessHelper.GetObjStatusByServerAndName(InputModel.statuses.GetType().GenericTypeArguments[0], InputModel.SiteId, InputModel.Name));
                    // There may be a top-level silk command that calls Get-TemplateStatus without a name or id, we'll need to call GetListOfObjStatus instead.
                    break;
                case "Id":
                    return AddStatus(StatusProcessHelper.GetObjStatusByID(InputModel.statuses.GetType().GenericTypeArguments[0], InputModel.Id));
                case "InputObject":
                    // A piped template is looked up through its own Id; SiteId and Name play no
                    // part.
                    return AddStatus(StatusProcessHelper.GetObjStatusByID(InputModel.statuses.GetType().GenericTypeArguments[0], InputModel.InputObject.Id));
                default:
                    throw new RASOperationException(Exceptions.ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            
            // Fills the list in place with all statuses for SiteId. The list itself is returned,
            // not a single status.
            StatusProcessHelper.GetListOfObjStatus(InputModel.statuses, InputModel.SiteId); // To get all Site statuses, sessionid= 0
            return InputModel.statuses;
        }

        /// <summary>
        /// A null status is not added, so PostProcess finds an empty list, but the caller still
        /// gets null back.
        /// </summary>
        private object AddStatus(object status)
        {
            if (status != null)
                InputModel.statuses.Add(status);
            return status;
        }

        protected override void PostProcess()
        {
            if (InputModel.statuses != null && InputModel.statuses.Count > 0)
            {
                foreach (TemplateStatus status in InputModel.statuses)
                {
                    // Starts at 0 and is written through ref by the helper. The raw number is then
                    // cast to HostPowerState and stored on the status.
                    uint powerState = 0;
                    StatusProcessHelper.GetGuestPowerState(status.SiteId, status.ProviderId, status.DesktopId, ref powerState);
                    status.PowerState = (HostPowerState)powerState;
                }
            }
        }
    }
}
