/*
 * Serves the Get VDIHost command. GetVDIHostProcModel carries the filters. GetVDIHostProc folds
 * the two template inputs into one numeric id and passes every filter to
 * VDIProcessHelper.GetVDIHostList. It turns an empty result into a not-found error only when a
 * host Id or a template object was given. Lookups by Id must name a provider, while a template
 * object forms its own parameter set.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.VDIHostProc
{
    /// <summary>
    /// ProviderId is optional in the provider set but mandatory next to Id in the
    /// host-with-desktop-id set. SiteId, VDITemplateId and User carry no set name, so they belong
    /// to every set.
    /// </summary>
    public class GetVDIHostProcModel : BaseInputModel
    {
        [Parameter(Position = 0, ParameterSetName = ParamName_ProviderId, Mandatory = false)]
        [Parameter(Position = 0, ParameterSetName = ParamName_HostWithDesktopId, Mandatory = true)]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint? ProviderId { get; set; }

        [Parameter(Position = 1, Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = ParamName_HostWithDesktopId, Mandatory = true)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Id { get; set; }

        [Parameter(Position = 0, ParameterSetName = ParamName_TemplateDesktops, Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        public Template VDITemplateObj { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint? VDITemplateId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        [RASOptions(HiddenInREST = true)]
        public string User { get; set; }

    }

    [SignalRCommand("Get", "VDIHost", typeof(GetVDIHostProc), typeof(GetVDIHostProcModel), Core.Interfaces.APIVersion.v5)]
    public class GetVDIHostProc : BaseProcess<GetVDIHostProcModel>
    {
        private readonly VDIProcessHelper VDIProcessHelper;
        public GetVDIHostProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(this.CurrentSession);
        }

        protected override Object BeginProcess()
        {
            // Zero is sent when neither template input is given. VDITemplateObj is checked second,
            // so it wins over VDITemplateId: with VDITemplateId = 5 and a template object whose Id
            // is 7, 7 is sent.
            uint uTempID = 0;
            if (InputModel.VDITemplateId != null)
                uTempID = (uint)InputModel.VDITemplateId;
            if (InputModel.VDITemplateObj != null)
                uTempID = InputModel.VDITemplateObj.Id;

            var vdiHosts = VDIProcessHelper.GetVDIHostList<VDIHost>(InputModel.Id, InputModel.ProviderId, uTempID, InputModel.SiteId, InputModel.User);

            // The Id case names the missing id in the error; the template case below reports the
            // same resource without a parameter.
            if ((vdiHosts == null || vdiHosts.Count == 0) && !string.IsNullOrEmpty(InputModel.Id))
            {
                //no VDI Desktop with specified id is found                
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_NO_VDI_HOSTS_FOUND, InputModel.Id);
            }

            if ((vdiHosts == null || vdiHosts.Count == 0) && InputModel.VDITemplateObj != null)
            {
                //specified template doesn't exist anymore
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_NO_VDI_HOSTS_FOUND);
            }


            // A single match is returned as the object itself; zero or several come back as the
            // collection, so an empty list or null passes through when neither Id nor a template
            // object was given.
            if (vdiHosts != null && vdiHosts.Count == 1)
                return vdiHosts[0];
            else
                return vdiHosts;
        }
    }
}
