/*
 * Runs a process command on a VDI host, choosing how to find the target by parameter set before
 * calling VDIProcessHelper.ExecuteVDISessionCmd. ProviderServer looks the provider up by server
 * name and site, ProviderId by numeric Id; both then pass the provider's own Id and SiteId, the
 * host Id, the command as uint and the process Id. InputObject skips any lookup and takes server,
 * host and PID from the piped VDIServerAppInfo, passing 0 as site. The trailing three string
 * arguments are always empty, and the process returns null whenever it does not throw.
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
    /// Invoke Provider VDI Process Command.
    /// </summary>
    [SignalRCommand("Invoke", "VDIProcessCmd", typeof(InvokeVDIProcessCmdProc), typeof(InvokeVDIProcessCmdProcModel), APIVersion.v5)]
    public class InvokeVDIProcessCmdProc : BaseProcess<InvokeVDIProcessCmdProcModel>
    {
        /// <summary>
        /// VDIProcessHelper.
        /// </summary>
        private readonly VDIProcessHelper VDIProcessHelper;

        /// <summary>
        /// VDI Process Command default constructor
        /// </summary>
        /// <param name="context"></param>
        public InvokeVDIProcessCmdProc(Context context) : base(context)
        {
            // One helper, built from the current session, serves both the provider lookup and the
            // command call.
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
                        // When no provider matches the name and site, nothing is executed and no
                        // error is raised; the process still returns null.
                        if (providerObj != null)
                        {
                            VDIProcessHelper.ExecuteVDISessionCmd(
                                providerObj.Id,
                                InputModel.VDIHostId,
                                providerObj.SiteId,
                                (uint)InputModel.Command,
                                InputModel.Id,
                                "", "", "");
                        }
                        break;
                    }
                case "ProviderId":
                    {
                        var providerObj = (Core.OutputModels.Provider.Provider)VDIProcessHelper.GetListObjByID(RASObject.Provider,
                            InputModel.ProviderId, false, false, 0, false);
                        // As in the ProviderServer branch, an Id that does not resolve leads to a
                        // silent no-op.
                        if (providerObj != null)
                        {
                            VDIProcessHelper.ExecuteVDISessionCmd(
                                providerObj.Id,
                                InputModel.VDIHostId,
                                providerObj.SiteId,
                                (uint)InputModel.Command,
                                InputModel.Id,
                                "", "", "");
                        }
                        break;
                    }
                case "InputObject":
                    // Site is passed as 0 here instead of coming from a provider lookup, and the
                    // process Id comes from InputObject.PID rather than the Id parameter.
                    VDIProcessHelper.ExecuteVDISessionCmd(
                        InputModel.InputObject.ServerID,
                        InputModel.InputObject.VDIHostId,
                        0, (uint)InputModel.Command,
                        InputModel.InputObject.PID,
                        "", "", "");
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
