/*
 * Handles a Get AdminAccount command by picking a lookup on AdminProcessHelper according to which
 * parameter set was bound. The input model selects accounts either by name or by a numeric id.
 * With no name, it returns the helper's whole list. With a name, it fills a new AdminAccount in
 * place and returns it. With an id, it returns whatever the id lookup produces.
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
    public class GetAdminAccountProcModel : BaseInputModel<AdminAccount>
    {
        [Parameter(Position = 0, ParameterSetName = "Name")]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get; set; }

        /// <summary>
        /// Ids below 100 are rejected by the range check before BeginProcess runs, so 0 or 99 never
        /// reach the lookup.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange(100, UInt32.MaxValue)]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        /// <summary>
        /// Name is the fallback set, so a call with no selector takes the Name branch with a null
        /// Name.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Name";
        }
    }

    [SignalRCommand("Get", "AdminAccount", typeof(GetAdminAccountProc), typeof(GetAdminAccountProcModel), APIVersion.v5)]
    public class GetAdminAccountProc : BaseProcess<GetAdminAccountProcModel>
    {
        private readonly AdminProcessHelper AdminProcessHelper;

        public GetAdminAccountProc(Context context) : base(context) { AdminProcessHelper = new AdminProcessHelper(CurrentSession); }

        protected override object BeginProcess()
        {
            AdminAccount admin = new AdminAccount();

            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    // A null or empty name means no filter, so the full list is returned instead
                    // of a single account.
                    if (String.IsNullOrEmpty(InputModel.Name))
                    {
                        return AdminProcessHelper.GetListOfAdminObj();
                    }
                    else
                    {
                        AdminProcessHelper.GetAdminObjByName(admin, InputModel.Name, false);
                    }
                    break;

                case "Id":
                    // Unlike the Name branch, this returns the lookup's result rather than admin,
                    // and passes APLock through.
                    return AdminProcessHelper.GetAdminObjByID(admin, InputModel.Id, InputModel.APLock, false);
                    default: 
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            return admin;
        }
    }
} 
