/*
 * Sends a session command to one guest on a VDI host, picking the host by one of three parameter
 * sets. The VDIServer set looks the host up by name within a site and the VDIId set looks it up by
 * host id. Both then pass the host's own id and site id, along with the guest id, command, message
 * and title, to VDIProcessHelper.ExecuteVDISessionCmd. The InputObject set skips the lookup and
 * takes the server and guest ids from the piped object. Nothing is returned to the caller.
 */
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.VDIHostProc
{
    [SignalRCommand("Invoke", "VDISessionCmd", typeof(InvokeVDISessionProc), typeof(InvokeVDISessionProcModel))]
    public class InvokeVDISessionProc : BaseProcess<InvokeVDISessionProcModel>
    {
        /// <summary>
        /// Built once in the constructor from the current session and used for both the host lookup
        /// and the command call.
        /// </summary>
        private VDIProcessHelper VDIProcessHelper;
        public InvokeVDISessionProc(Core.Context context)
            : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(this.CurrentSession);
        }

        protected override object BeginProcess()
        {
            switch (this.InputModel.ParameterSetName)
            {
                case "VDIServer":
                    VDIHost vdiHost =
                        (VDIHost)VDIProcessHelper.GetListObjByName(RASObjects.VDIHost, InputModel.SiteId, InputModel.VDIServer);
                    // When the name lookup yields null, no command is sent and no error is raised
                    // at this point.
                    if (vdiHost != null)
                        VDIProcessHelper.ExecuteVDISessionCmd(vdiHost.Id, InputModel.VDIGuestId, vdiHost.SiteId,
                            (uint)this.InputModel.Command, 0, this.InputModel.Message, this.InputModel.MsgTitle);

                    break;

                case "VDIId":
                    VDIHost vdiHostByID =
                        (VDIHost)VDIProcessHelper.GetListObjByID(RASObjects.VDIHost, InputModel.VDIHostId);
                    if (vdiHostByID != null)
                        VDIProcessHelper.ExecuteVDISessionCmd(vdiHostByID.Id, InputModel.VDIGuestId, vdiHostByID.SiteId,
                            (uint)this.InputModel.Command, 0, this.InputModel.Message, this.InputModel.MsgTitle);
                    break;

                case "InputObject":
                    {
                        var vdiGuest = InputModel.InputObject;
                        // A piped object with a null or empty guest id is rejected before any
                        // command is sent.
                        if (string.IsNullOrEmpty(vdiGuest.VDIGuestId))
                            throw new RASOperationException("Invalid RDP Session object!", RASErrorCategory.InvalidOperation);

                        // Passes 0 as the site id here instead of reading it from a host lookup.
                        VDIProcessHelper.ExecuteVDISessionCmd(vdiGuest.ServerID, vdiGuest.VDIGuestId, 0,
                            (uint)this.InputModel.Command, 0, this.InputModel.Message, this.InputModel.MsgTitle);
                        break;
                    }

                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
            return null;
        }
    }
}
