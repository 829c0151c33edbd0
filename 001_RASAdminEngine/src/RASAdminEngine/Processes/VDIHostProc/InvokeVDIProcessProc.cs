/*
 * Sends a command to one application process running in a VDI guest. The input model binds one of
 * three parameter sets: a host name with an optional site, a host Id, or a piped VDIServerAppInfo.
 * The two named sets also take a guest Id and a process Id, and the piped object carries its own.
 * For the named sets, BeginProcess first resolves the host. It then calls
 * VDIProcessHelper.ExecuteVDISessionCmd with the host Id, guest Id, site Id, the command as a
 * number and the PID. Nothing is returned to the caller.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIHostProc
{
    public class InvokeVDIProcessProcModel : BaseInputModel
    {

        [Parameter(ParameterSetName = "VDIServer", Mandatory = true, Position = 0)]
        [ValidateLength(1, 255)]
        /// <summary>
        /// VDI Server Name
        /// </summary>
        public string VDIServer { get; set; }

        [Parameter(ParameterSetName = "VDIServer", Mandatory = false, Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        /// <summary>
        /// Site Id if looking for VDIServer
        /// </summary>
        public UInt32 SiteId { get; set; }

        [Parameter(ParameterSetName = "VDIId", Mandatory = true, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        /// <summary>
        /// VDI Server Id
        /// </summary>
        public UInt32 VDIHostId { get; set; }

        [Parameter(ParameterSetName = "VDIServer", Mandatory = true)]
        [Parameter(ParameterSetName = "VDIId", Mandatory = true)]
        [ValidateLength(1, 255)]
        /// <summary>
        /// Linked Guest Id
        /// </summary>
        public string VDIGuestId { get; set; }

        /// <summary>
        /// Process Id of the target application, forwarded as the PID argument of the command call.
        /// It is required in both named sets; piped input supplies its own PID instead.
        /// </summary>
        [Parameter(ParameterSetName = "VDIServer", Mandatory = true)]
        [Parameter(ParameterSetName = "VDIId", Mandatory = true)]
        [ValidateRange(1, UInt32.MaxValue)]
        /// <summary>
        /// Linked PID of application that invoked VDI
        /// </summary>
        public UInt32 Id { get; set; }


        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        /// <summary>
        /// Session to execute commend on - Should contain linked guest and VDIServer information
        /// </summary>
        public VDIServerAppInfo InputObject { get; set; }


        [Parameter(Mandatory = true)]
        /// <summary>
        /// Command to send to application
        /// </summary>
        public VDIProcessCmd Command { get; set; }

        public override string DefaultParameterSetName()
        {
            return "VDIId";
        }

        /// <summary>
        /// No checks across parameters are made here, so the parameter attributes are the only
        /// constraints on the input.
        /// </summary>
        public override bool Validate()
        {
            return true;
        }

    }

    /// <summary>
    /// Send command to application on VDI guest
    /// </summary>
    [SignalRCommand("Invoke", "VDIProcessCmd", typeof(InvokeVDIProcessProc), typeof(InvokeVDIProcessProcModel))]
    public class InvokeVDIProcessProc : BaseProcess<InvokeVDIProcessProcModel>
    {
        private VDIProcessHelper VDIProcessHelper;

        public InvokeVDIProcessProc(Context context) : base(context)
        {
            // The helper is built once from the current session and reused by BeginProcess.
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "VDIServer":
                    // Get VDI host based on Name
                    VDIHost HostByName = (VDIHost) VDIProcessHelper.GetListObjByName(RASObjects.VDIHost, this.InputModel.SiteId, this.InputModel.VDIServer, false);
                    // When the name lookup yields null, no command is sent and the process still
                    // ends with a null result. The site Id comes from the host that was found, not
                    // from the SiteId input.
                    if (HostByName != null)
                        VDIProcessHelper.ExecuteVDISessionCmd(HostByName.Id, this.InputModel.VDIGuestId, HostByName.SiteId, (uint)this.InputModel.Command, this.InputModel.Id, "", "");
                    break;
                case "VDIId":
                    // Get VDI host based on Id
                    VDIHost HostById = (VDIHost) VDIProcessHelper.GetListObjByID(RASObjects.VDIHost, this.InputModel.VDIHostId, false);
                    // Same rule as the name branch: a null lookup skips the command silently.
                    if (HostById != null)
                        VDIProcessHelper.ExecuteVDISessionCmd(HostById.Id, this.InputModel.VDIGuestId, HostById.SiteId, (uint)this.InputModel.Command, this.InputModel.Id, "", "");
                    break;
                case "InputObject":
                    // The piped object is used without any host lookup, and 0 is passed as the
                    // site Id. Title and message are empty strings in every branch, since this
                    // model has no message parameters.
                    VDIProcessHelper.ExecuteVDISessionCmd(this.InputModel.InputObject.ServerID, this.InputModel.InputObject.VDIGuestId, 0, (uint)this.InputModel.Command, this.InputModel.InputObject.PID, "", "");
                    break;
                default:
                    // An unrecognised parameter set name is rejected as InvalidArgument.
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
            return null;
        }
    }
}
