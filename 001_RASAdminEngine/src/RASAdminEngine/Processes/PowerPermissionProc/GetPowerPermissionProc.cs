/*
 * Reads the power-permission settings of one administrator. The process builds an empty
 * RASPowerPermission and passes it to AdminProcessHelper with the requested AdminId, the input's
 * APLock value and false. Whatever the helper returns is the command's result.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.PowerPermissionProc
{
    public class GetPowerPermissionProcModel : BaseInputModel
    {
        // Administrator security ID.
        [System.Management.Automation.Parameter(Mandatory = true, Position = 0)]
        [ValidateRange(100, 4294967295)]
        public uint AdminId { get; set; }
    }

    [SignalRCommand(Verbs.Get, Nouns.PowerPermission, typeof(GetPowerPermissionProc), typeof(GetPowerPermissionProcModel), APIVersion.v5)]
    public class GetPowerPermissionProc : BaseProcess<GetPowerPermissionProcModel>
    {
        /// <summary>
        /// Built once per process from CurrentSession, so each lookup runs against that session.
        /// </summary>
        private readonly AdminProcessHelper AdminProcessHelper;

        public GetPowerPermissionProc(IContext context) : base(context)
        {
            AdminProcessHelper = new AdminProcessHelper(this.CurrentSession);
        }

        protected override object BeginProcess()
        {
            var model = new RASPowerPermission();
            return AdminProcessHelper.GetAdminObjByID(model, InputModel.AdminId, InputModel.APLock, false);
        }
    }
}
