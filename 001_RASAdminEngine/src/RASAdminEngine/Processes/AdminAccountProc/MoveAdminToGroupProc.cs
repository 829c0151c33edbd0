/*
 * Serves a Move command that puts an admin account into an admin group. The model takes the admin
 * Id, the target GroupId and an optional KeepGroupPermissions switch. BeginProcess hands these to
 * AdminProcessHelper.MoveAdminToGroup and returns nothing.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.AdminAccountProc
{
    public class MoveAdminToGroupProcModel : BaseInputModel<AdminAccount>
    {
        [Parameter(Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        /// <summary>
        /// GroupId states its accepted range as the full uint range, starting at zero, unlike Id,
        /// which uses the attribute's default range.
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateRange(0, UInt32.MaxValue)]
        [RASOptions(ObjectSelector = true)]
        public uint GroupId { get; set; }

        /// <summary>
        /// When the switch is absent it converts to false, so MoveAdminToGroup receives a plain
        /// bool either way.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [Newtonsoft.Json.JsonConverter(typeof(RASAdminEngine.Core.Parsing.SwitchParameterConverter))]
        public SwitchParameter KeepGroupPermissions { get; set; }
    }

    [SignalRCommand("Move", "AdminToGroup", typeof(MoveAdminToGroupProc), typeof(MoveAdminToGroupProcModel), APIVersion.v5)]
    public class MoveAdminToGroupProc : BaseProcess<MoveAdminToGroupProcModel>
    {
        private readonly AdminProcessHelper AdminProcessHelper;

        public MoveAdminToGroupProc(IContext context) : base(context)
        {
            AdminProcessHelper = new AdminProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // This is a pure side effect, so the command returns null rather than the moved
            // account.
            AdminProcessHelper.MoveAdminToGroup(InputModel.Id, InputModel.GroupId, InputModel.KeepGroupPermissions);
            return null;
        }
    }
}
