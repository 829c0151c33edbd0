/*
 * Looks up the runtime status of gateway servers, choosing the lookup from the parameter set the
 * caller used. GetGatewayStatusProcModel carries the selectors, and GetGatewayStatusProc passes
 * them to a StatusProcessHelper, built in the constructor for gateway servers, which does every
 * lookup. The Server set returns either one named server's status or a list for the site, and the
 * Id and InputObject sets both end in a lookup by numeric id.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.GatewayProc
{
    public class GetGatewayStatusProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 0)]
        [ValidateServer]
        public string Server { get; set; }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        /// <summary>
        /// Takes a gateway object from the pipeline, but only its Id is read, so this set does the
        /// same lookup as the Id set.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = false, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public Gateway InputObject { get; set; }

        public override string DefaultParameterSetName() => "Server";
    }

    [SignalRCommand("Get", "GWStatus", typeof(GetGatewayStatusProc), typeof(GetGatewayStatusProcModel), APIVersion.v5)]
    [SignalRCommand("Get", "GatewayStatus", typeof(GetGatewayStatusProc), typeof(GetGatewayStatusProcModel), APIVersion.v5)]
    public class GetGatewayStatusProc : BaseProcess<GetGatewayStatusProcModel>
    {
        private StatusProcessHelper StatusProcessHelper;

        public GetGatewayStatusProc(Context context) : base(context)
        {
            // Created once per process from the current session and the gateway server type, and
            // shared by every branch of BeginProcess.
            StatusProcessHelper = new StatusProcessHelper(CurrentSession, RASServerType.Gateway);
        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Server":
                    var list = new List<GatewaySysInfo>();
                    // With no server named, the empty list goes to the helper and that same list
                    // is returned, so the result is whatever the helper adds for SiteId.
                    if (InputModel.Server == null)
                    {
                        StatusProcessHelper.GetListOfObjStatus(list, InputModel.SiteId);
                    }
                    else
                    {
                        // list.GetType().GenericTypeArguments[0] is typeof(GatewaySysInfo) here,
                        // so a named server yields the helper's single lookup result and not the
                        // list.
                        return StatusProcessHelper.GetObjStatusByServerAndName(list.GetType().GenericTypeArguments[0], InputModel.SiteId, InputModel.Server);
                    }
                    
                    return list;
                case "Id":
                    return StatusProcessHelper.GetObjStatusByID(typeof(GatewaySysInfo), InputModel.Id);
                case "InputObject":
                    return StatusProcessHelper.GetObjStatusByID(typeof(GatewaySysInfo), InputModel.InputObject.Id);
                // A set name other than Server, Id or InputObject is rejected with an
                // invalid-argument error.
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
                        ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
        }
    }
}
