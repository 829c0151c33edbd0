/*
 * Sends a session command to a VDI host through VDIProcessHelper.ExecuteVDISessionCmd, choosing
 * the target by parameter set. ProviderServer resolves the provider by server name and site and
 * passes its Id and SiteId; ProviderId passes the given Id directly with site 0 and no lookup;
 * InputObject uses the piped session's ServerID and HostId, also with site 0. Every call passes 0
 * as the fifth argument, then the message, the title and an empty string, and the process returns
 * null whenever it does not throw.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.ProviderProc
{
    /// <summary>
    /// Invoke Provider VDI Session Command.
    /// </summary>
    [SignalRCommand("Invoke", "VDISessionCmd", typeof(InvokeVDISessionCmdProc), typeof(InvokeVDISessionCmdProcModel), APIVersion.v5)]
    public class InvokeVDISessionCmdProc : BaseProcess<InvokeVDISessionCmdProcModel>
    {
        /// <summary>
        /// VDIProcessHelper.
        /// </summary>
        private readonly VDIProcessHelper VDIProcessHelper;

        /// <summary>
        /// VDI Session Command default constructor
        /// </summary>
        /// <param name="context"></param>
        public InvokeVDISessionCmdProc(Context context) : base(context)
        {
            // One helper, built from the current session, is used both to look up the provider and
            // to send the command.
            VDIProcessHelper = new VDIProcessHelper(this.CurrentSession);
        }

        /// <summary>
        /// BeginProcess
        /// </summary>
        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "ProviderServer":
                    {
                        var providerObj = (Core.OutputModels.Provider.Provider)VDIProcessHelper.GetListObjByName(RASObject.Provider,
                            InputModel.SiteId, InputModel.VDIServer, false);
                        // An unmatched server name and site means nothing is sent and no error is
                        // raised.
                        if (providerObj != null)
                        {
                            // The 0 fills the slot where InvokeVDIProcessCmdProc passes a process
                            // Id; session commands carry Message and MsgTitle instead.
                            VDIProcessHelper.ExecuteVDISessionCmd(
                                providerObj.Id,
                                InputModel.VDIHostId,
                                providerObj.SiteId,
                                (uint)InputModel.Command,
                                0,
                                InputModel.Message,
                                InputModel.MsgTitle,
                                "");
                        }
                        break;
                    }
                case "ProviderId":
                    // No provider lookup happens here, so an unknown ProviderId goes straight to
                    // ExecuteVDISessionCmd, unlike the ProviderServer branch, which skips the
                    // call.
                    VDIProcessHelper.ExecuteVDISessionCmd(
                        InputModel.ProviderId,
                        InputModel.VDIHostId,
                        0,
                        (uint)InputModel.Command,
                        0,
                        InputModel.Message,
                        InputModel.MsgTitle,
                        "");
                    break;
                case "InputObject":
                    // A session with a null or empty HostId is rejected with
                    // IDS_INVALID_RD_SESSION_OBJECT before any command is sent.
                    if (!string.IsNullOrEmpty(InputModel.InputObject.HostId))
                    {
                        VDIProcessHelper.ExecuteVDISessionCmd(
                            InputModel.InputObject.ServerID,
                            InputModel.InputObject.HostId,
                            0, (uint)InputModel.Command,
                            0,
                            InputModel.Message,
                            InputModel.MsgTitle,
                            "");
                    }
                    else
                    {
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                        ResourceName.IDS_INVALID_RD_SESSION_OBJECT);
                    }
                    break;
                default:
                    // Reached only when ParameterSetName is none of the three sets handled above.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
                        ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            return null;
        }
    }
}
