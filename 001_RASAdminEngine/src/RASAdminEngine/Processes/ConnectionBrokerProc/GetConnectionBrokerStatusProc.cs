/*
 * Reports the runtime status of connection brokers, choosing the lookup from the parameter set the
 * caller bound. In the server set, a missing server name returns a list filled for the whole site,
 * while a given name returns the status of one broker. The id set and the pipeline-object set both
 * look up by broker id. A status helper is created once per process and bound to the current
 * session and the connection broker server type; it does every lookup.
 */
using System.Collections.Generic;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.ConnectionBrokerProc
{
    [SignalRCommand(Verbs.Get, Nouns.BrokerStatus, typeof(GetConnectionBrokerStatusProc), typeof(GetConnectionBrokerStatusProcModel), APIVersion.v4)]
    [SignalRCommand(Verbs.Get, Nouns.ConnectionBrokerStatus, typeof(GetConnectionBrokerStatusProc), typeof(GetConnectionBrokerStatusProcModel), APIVersion.v5)]
    public class GetConnectionBrokerStatusProc : BaseProcess<GetConnectionBrokerStatusProcModel>
    {
        /// <summary>
        /// Created in the constructor and reused by every branch of BeginProcess.
        /// </summary>
        readonly StatusProcessHelper StatusProcessHelper;

        public GetConnectionBrokerStatusProc(Context context)
            : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(CurrentSession, RASServerType.ConnectionBroker);
        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case ParameterSetNames.SERVER_PARAM_SET_NAME:
                    var outPut = new List<ConnectionBrokerSysInfo>();
                    if (InputModel.Server == null)
                    {
                        StatusProcessHelper.GetListOfObjStatus(outPut, InputModel.SiteId);
                    }
                    else
                    {
                        // The list serves here only to supply its element type,
                        // ConnectionBrokerSysInfo, so the helper knows which status type to read.
                        return StatusProcessHelper.GetObjStatusByServerAndName(outPut.GetType().GenericTypeArguments[0], InputModel.SiteId, InputModel.Server);
                    }
                    return outPut;
                case ParameterSetNames.ID_PARAM_SET_NAME:
                    return StatusProcessHelper.GetObjStatusByID(typeof(ConnectionBrokerSysInfo), InputModel.Id);
                case ParameterSetNames.INPUT_OBJ_PARAM_SET_NAME:
                    return StatusProcessHelper.GetObjStatusByID(typeof(ConnectionBrokerSysInfo), InputModel.InputObject.Id);
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
        }
    }
}
