/*
 * Looks up administrator accounts by name or numeric ID, or returns the full list when no name is
 * given. The input model selects the "Name" or "Id" parameter set, with "Name" as the default. The
 * process creates an empty RASAdminAccount, passes it to the matching AdminProcessHelper lookup
 * along with the key, and returns that object. Because of the list shortcut, the result is a
 * single account object in some calls and whatever GetListOfAdminObj returns in others.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.RASAdminAccountProc
{
    public class GetRASAdminAccountProcModel : BaseInputModel
    {
        /// <summary>
        /// Optional even within its own set, so a bare call binds to "Name" with Name left null,
        /// which triggers the list path below.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Position = 0, Mandatory = false)]
        [ValidateLength(1, 255)]
        public string Name { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange(100, UInt32.MaxValue)]
        public uint Id { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }

        public override bool Validate()
        {
            return true;
        }
    }


    [SignalRCommand("Get", "RASAdminAccount", typeof(GetRASAdminAccountProc), typeof(GetRASAdminAccountProcModel))]
    public class GetRASAdminAccountProc : BaseProcess<GetRASAdminAccountProcModel>
    {
        private AdminProcessHelper AdminProcessHelper;

        public GetRASAdminAccountProc(Context context)
            : base(context)
        {
            AdminProcessHelper = new AdminProcessHelper(CurrentSession);
        }

        protected override dynamic BeginProcess()
        {
            RASAdminAccount outAdmin = new RASAdminAccount();
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    // A null or zero-length name returns the helper's list directly, so callers
                    // must handle both a list and a single account.
                    if((InputModel.Name == null) || (InputModel.Name.Length == 0))
                        return AdminProcessHelper.GetListOfAdminObj();

                    AdminProcessHelper.GetAdminObjByName(outAdmin, InputModel.Name, false);
                    break;
                case "Id":
                    AdminProcessHelper.GetAdminObjByID(outAdmin, InputModel.Id, false);
                    break;
                default:
                    // Reached only when the bound parameter set is neither "Name" nor "Id".
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            return outAdmin;
        }
    }
}
