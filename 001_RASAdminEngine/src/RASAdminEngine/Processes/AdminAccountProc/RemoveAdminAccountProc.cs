/*
 * Serves a Remove command that deletes an admin account. The account is located by name, by Id or
 * by a piped-in AdminAccount, depending on the active parameter set. BeginProcess resolves the
 * account first and then passes it with the ForceDelete switch to AdminProcessHelper.DelAdminObj.
 * Without a Parameter set name, Id is the default.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.AdminAccountProc
{
    public class RemoveAdminAccountProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get; set; }

        /// <summary>
        /// Ids below 100 are rejected before the process runs.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange(100, UInt32.MaxValue)]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        /// <summary>
        /// InputObject accepts pipeline input, so accounts returned by a Get command can be piped
        /// straight into removal.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public AdminAccount InputObject { get; set; }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [Newtonsoft.Json.JsonConverter(typeof(RASAdminEngine.Core.Parsing.SwitchParameterConverter))]
        public SwitchParameter ForceDelete { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }

    [SignalRCommand("Remove", "AdminAccount", typeof(RemoveAdminAccountProc), typeof(RemoveAdminAccountProcModel), APIVersion.v5)]
    public class RemoveAdminAccountProc : BaseProcess<RemoveAdminAccountProcModel>
    {
        private readonly AdminProcessHelper AdminProcessHelper;

        public RemoveAdminAccountProc(Context context) : base(context) { AdminProcessHelper = new AdminProcessHelper(CurrentSession); }

        protected override object BeginProcess()
        {
            // The lookups for Name and Id fill this pre-made instance in place, rather than
            // returning a new one.
            AdminAccount admin = new AdminAccount();

            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    // The false argument is passed as-is to the name lookup, and its effect is
                    // defined inside GetAdminObjByName.
                    AdminProcessHelper.GetAdminObjByName(admin, InputModel.Name, false);
                    break;

                case "Id":
                    AdminProcessHelper.GetAdminObjByID(admin, InputModel.Id, false, false);
                    break;

                case "InputObject":
                    // The piped object replaces the local instance, so this is the only branch
                    // where admin can end up null.
                    admin = InputModel.InputObject;
                    break;

                default:
                    // An unrecognised parameter set name is turned into an invalid-argument error
                    // instead of silently doing nothing.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // A null admin, which only the InputObject path can produce, skips deletion without an
            // error.
            if (admin != null)
                AdminProcessHelper.DelAdminObj(admin, InputModel.ForceDelete);
            return null;
        }
    }
}
