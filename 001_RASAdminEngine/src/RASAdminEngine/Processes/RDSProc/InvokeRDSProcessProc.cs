/*
 * Sends a process command to an RDS server. The target process is identified by Id under the
 * "RDSServer" and "RDSId" sets and by a piped ServerAppInfo under "InputObject". The two
 * server-based sets first resolve the RDS through StatusProcessHelper and use its Id and SiteId; a
 * server that does not resolve is skipped without error. Every branch ends in ExecuteRDSSessionCmd
 * with the command cast to uint and empty message and title strings, and the process returns null.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RDSProc
{
    public class InvokeRDSProcessProcModel : BaseInputModel
    {
        /// <summary>
        /// Of the parameters, only RDSId and Id lack HiddenInREST.
        /// </summary>
        [Parameter(ParameterSetName = "RDSServer", Mandatory = true, Position = 0)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public String RDSServer { get; set; }

        [Parameter(ParameterSetName = "RDSServer", Mandatory = false, Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public UInt32 SiteId { get; set; }

        [Parameter(ParameterSetName = "RDSId", Mandatory = true, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 RDSId { get; set; }

        /// <summary>
        /// Shared by both server sets and passed in the argument slot that the InputObject branch
        /// fills with PID.
        /// </summary>
        [Parameter(ParameterSetName = "RDSServer", Mandatory = true)]
        [Parameter(ParameterSetName = "RDSId", Mandatory = true)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 Id { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [HiddenInREST]
        public ServerAppInfo InputObject { get; set; }

        [Parameter(Mandatory = true)]
        [HiddenInREST]
        public RDSProcessCmd Command { get; set; }

        /// <summary>
        /// Returns "RDSId", one of the three cases BeginProcess handles.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "RDSId";
        }

        /// <summary>
        /// No cross-parameter checks are made; the mandatory and range attributes are the only
        /// constraints.
        /// </summary>
        public override bool Validate()
        {
            return true;
        }
    }

    [SignalRCommand("Invoke", "RDSProcessCmd", typeof(InvokeRDSProcessProc), typeof(InvokeRDSProcessProcModel))]
    public class InvokeRDSProcessProc : BaseProcess<InvokeRDSProcessProcModel>
    {
        private StatusProcessHelper StatusProcessHelper;
        public InvokeRDSProcessProc(Context context) : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "RDSServer":
                    {
                        RDS rds = (RDS)StatusProcessHelper.GetListObjByName(RASObjects.RDS, InputModel.SiteId, InputModel.RDSServer, false);
                        if (rds != null)
                            StatusProcessHelper.ExecuteRDSSessionCmd(rds.Id, rds.SiteId, (uint)InputModel.Command, InputModel.Id, "", "");
                    }
                    break;
                case "RDSId":
                    {
                        RDS rds = (RDS)StatusProcessHelper.GetListObjByID(RASObjects.RDS, InputModel.RDSId, false);
                        if (rds != null)
                            StatusProcessHelper.ExecuteRDSSessionCmd(rds.Id, rds.SiteId, (uint)InputModel.Command, InputModel.Id, "", "");
                    }
                    break;
                case "InputObject":
                    // The piped object carries its own server id and PID, so no lookup is made and
                    // 0 is passed as the site id.
                    StatusProcessHelper.ExecuteRDSSessionCmd(InputModel.InputObject.ServerID, 0, (uint)InputModel.Command, InputModel.InputObject.PID, "", "");
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }      
            return null;
        }
    }
}
