/*
 * Acts on one admin session chosen by its id. BeginProcess logs that session off only when Command
 * is LogOff and returns null in every case. The input model requires both the id and the command
 * and adds no further checks.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.RASAdminSessionProc
{
    [SignalRCommand ("Invoke", "RASAdminSession", typeof(InvokeRASAdminSessionProc), typeof(InvokeRASAdminSessionProcModel))]
    public class InvokeRASAdminSessionProc : BaseProcess<InvokeRASAdminSessionProcModel>
    {
        AdminProcessHelper AdminProcessHelper;

        public InvokeRASAdminSessionProc(Context context) : base(context)
        {
            AdminProcessHelper = new AdminProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Any other Command value falls through with no action and no error.
            if (InputModel.Command==RASAdminSessionProcessCmd.LogOff)
                AdminProcessHelper.LogOffAdmin(InputModel.SessionId);

            return null;
        }
    }

    public class InvokeRASAdminSessionProcModel : BaseInputModel
    {
        /// <summary>
        /// Mandatory and hidden from REST, like Command below; no range check, so 0 reaches the
        /// helper.
        /// </summary>
        [Parameter(Mandatory = true)]
        [HiddenInREST]
        public uint SessionId { get; set; }

        [Parameter(Mandatory = true)]
        [HiddenInREST]
        public RASAdminSessionProcessCmd Command { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /// <summary>
        /// Always passes, since both mandatory parameters are enforced at binding.
        /// </summary>
        public override bool Validate()
        {
            return true;
        }
    }
}
