/*
 * Fetches the power permissions of one administrator. The input model carries only the admin ID.
 * The process creates an empty RASPowerPermission, passes it with that ID to the admin helper, and
 * returns the same object. UpdateObject and Validate return true without touching anything.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.RASPowerPermissionProc
{
    /// <summary>
    /// AdminId is mandatory, bound from position 0, and rejected when below 100.
    /// </summary>
    public class GetRASPowerPermissionProcModel : BaseInputModel<RASPowerPermission>
    {
        /// <summary>
        /// Admin ID to get permissions of
        /// </summary>
        [Parameter(
            Mandatory = true,
            Position = 0)]
        [ValidateRange(100, uint.MaxValue)]
        public uint AdminId { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(RASPowerPermission model)
        {
            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public class
        GetRASPowerPermissionProc : BaseProcess<GetRASPowerPermissionProcModel>
    {
        private AdminProcessHelper AdminProcessHelper;

        public GetRASPowerPermissionProc(IContext context) : base(context)
        {
            AdminProcessHelper = new AdminProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            RASPowerPermission powerPermissionSettings = new RASPowerPermission();

            // The object is returned after this call, so whatever the helper writes into it
            // becomes the output. The ID is the only input value used.
            AdminProcessHelper.GetAdminObjByID(powerPermissionSettings, InputModel.AdminId, false);

            return powerPermissionSettings;
        }
    }
}
