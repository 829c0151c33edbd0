/*
 * Defines the input parameters for fetching provider status and the generic process that the
 * provider status, session and process commands share. StatusLevel picks the element type of the
 * result list. ParameterSetName picks how objects are looked up: the whole site, one server, an
 * ID, or a piped provider object. The site route fills the list in place and returns it. The other
 * routes return whatever StatusProcessHelper yields for that element type.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.OutputModels.ProviderSystemInfo;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using System.Collections;
using System.Collections.Generic;
using Parameter = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class GetProviderStatusProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 0)]
        [RASAdminEngine.Core.Attributes.ValidateServer]
        [RASOptions(HiddenInREST = true)]
        public string Server { get; set; }
        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public Provider InputObject { get; set; }
        public override string DefaultParameterSetName()
        {
            return "Server";
        }
        [Parameter(Mandatory = false)]
        public StatusLevel StatusLevel { get; set; } = StatusLevel.Level1;
    }

    public class GetProviderStatusGenericProc<TProcModel> : BaseProcess<TProcModel> where TProcModel : GetProviderStatusProcModel
    {
        /// <summary>
        /// Bound to the current session and the provider server type, and created once per process
        /// instance in the constructor.
        /// </summary>
        private readonly StatusProcessHelper StatusProcessHelper;

        public GetProviderStatusGenericProc(RASAdminEngine.Core.Context context)
            : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(CurrentSession, RASServerType.Provider);
        }

        protected override object BeginProcess()
        {
            IList list;

            // Level2 maps to ProviderSysInfoHost, Level3 to ProviderSysInfoHostApp, and any other
            // value to ProviderSysInfo. Derived processes cast the result to these types, so they
            // depend on this mapping.
            switch (InputModel.StatusLevel)
            {
                case StatusLevel.Level2:
                    list = new List<ProviderSysInfoHost>();
                    break;
                case StatusLevel.Level3:
                    list = new List<ProviderSysInfoHostApp>();
                    break;
                default:
                    list = new List<ProviderSysInfo>();
                    break;
            }

            switch (InputModel.ParameterSetName)
            {
                case "Server":
                    // Without a server name, every status object in the site is added to the list.
                    // With one, only that server's status is returned directly.
                    if (InputModel.Server == null)
                    {
                        StatusProcessHelper.GetListOfObjStatus(list, InputModel.SiteId);
                    }
                    else
                    {
                        // The list's generic argument serves only as a type token, for example
                        // typeof(ProviderSysInfoHostApp) at Level3, and the list itself is
                        // discarded.
                        return StatusProcessHelper.GetObjStatusByServerAndName(list.GetType().GenericTypeArguments[0], InputModel.SiteId, InputModel.Server, "");
                    }
                    break;
                case "Id":
                    return StatusProcessHelper.GetObjStatusByID(list.GetType().GenericTypeArguments[0], InputModel.Id, "");
                case "InputObject":
                    // Looks the provider up by the Id of the piped provider object.
                    return StatusProcessHelper.GetObjStatusByID(list.GetType().GenericTypeArguments[0], InputModel.InputObject.Id, "");
                default:
                    // Any parameter set other than the three above is rejected.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
                        ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            // Reached only from the Server set with no server name, after the helper has filled
            // the list.
            return list;
        }
    }

    [RASAdminEngine.Core.Attributes.SignalRCommand("Get", "ProviderStatus", typeof(GetProviderStatusProc), typeof(GetProviderStatusProcModel),RASAdminEngine.Core.Interfaces.APIVersion.v5)]
    public class GetProviderStatusProc : GetProviderStatusGenericProc<GetProviderStatusProcModel>
    {
        public GetProviderStatusProc(RASAdminEngine.Core.Context context) : base(context) { }
    }
}
