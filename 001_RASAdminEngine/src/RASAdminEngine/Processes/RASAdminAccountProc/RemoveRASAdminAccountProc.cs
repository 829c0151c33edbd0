/*
 * Deletes an administrator account chosen by name, by numeric ID, or by a RASAdminAccount received
 * from the pipeline. For Name and Id, the process fills an empty account through
 * AdminProcessHelper's lookups. For InputObject it uses the piped object as is. It then calls
 * DelAdminObj with the ForceDelete switch and always returns null.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.RASAdminAccountProc
{
    public class RemoveRASAdminAccountProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "Name", Position = 0, Mandatory = true)]
        [ValidateLength(1, 255)]
        public string Name { get; set; }

        [Parameter(ParameterSetName = "Id", Position = 0, Mandatory = true)]
        [ValidateRange(100, uint.MaxValue)]
        [HiddenInREST]
        public uint Id { get; set; }

        /// <summary>
        /// Accepts a piped account, so the output of the Get command can be fed straight into
        /// removal.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Position = 0, Mandatory = true, ValueFromPipeline = true)]
        public RASAdminAccount InputObject { get; set; }

        [Parameter(Mandatory = false)]
        [HiddenInREST]
        public SwitchParameter ForceDelete { get; set; }

        public override string DefaultParameterSetName()
        {
            // "Id" is the default here, unlike the Get and Set commands, which default to "Name".
            return "Id";
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public class RemoveRASAdminAccountProc : BaseProcess<RemoveRASAdminAccountProcModel>
    {
        private AdminProcessHelper AdminProcessHelper;

        public RemoveRASAdminAccountProc(Context context)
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
                    AdminProcessHelper.GetAdminObjByName(outAdmin, InputModel.Name, false);
                    break;
                case "Id":
                    AdminProcessHelper.GetAdminObjByID(outAdmin, InputModel.Id, false);
                    break;
                case "InputObject":
                    outAdmin = InputModel.InputObject;
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            // Only the InputObject branch can leave outAdmin null, since the other branches keep
            // the freshly created instance; a null input ends the call without error.
            if (outAdmin == null)
                return null;

            // The SwitchParameter is passed on as given; no deletion happens before this call.
            AdminProcessHelper.DelAdminObj(outAdmin, InputModel.ForceDelete);

            return null;
        }
    }
}
