/*
 * Removes one VDI guest from its host through VDIProcessHelper. The guest is named either by the
 * Id parameter sets or by a piped guest object, and the WithCreds variants share each path. Any
 * supplied SecureString password is converted to plain text once, before the switch. Both paths
 * end in RemoveVDIGuestObjByID with the host id, the guest id, the negated NoUninstall flag, the
 * username and that password. The object path copies the ids from the object and returns early.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.VDIGuestProc
{
    public class RemoveVDIGuestProc : BaseProcess<RemoveVDIGuestProcModel>
    {
        VDIProcessHelper VDIProcessHelper;

        public RemoveVDIGuestProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Stays null unless Password is non-null with at least one character, so only a
            // non-empty SecureString is converted.
            string plainTextPassword = null;
            if (InputModel.Password != null && InputModel.Password.Length > 0)
                plainTextPassword = ProcessHelpers.SecureStringToString(InputModel.Password);

            switch (InputModel.ParameterSetName)
            {
                case "Id":
                case "IdWithCreds":
                    if (string.IsNullOrEmpty(InputModel.Id))
                        throw new RASOperationException("Missing Id parameter", RASErrorCategory.InvalidOperation);
                    break;
                case "InputObject":
                case "InputObjectWithCreds":
                    InputModel.Id = InputModel.InputObject.Id;
                    // The helper receives the negation of NoUninstall, so leaving NoUninstall
                    // false requests the uninstall.
                    VDIProcessHelper.RemoveVDIGuestObjByID(null, InputModel.InputObject.VDIHostId, 
                        InputModel.InputObject.Id, true, !(bool) InputModel.NoUninstall, InputModel.Username, plainTextPassword);
                    return null;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            // Only the Id sets reach this call, after their Id check, and the host comes from
            // VDIHostId instead of an object.
            VDIProcessHelper.RemoveVDIGuestObjByID(null, InputModel.VDIHostId, InputModel.Id, true, !(bool) InputModel.NoUninstall,
                InputModel.Username, plainTextPassword);

            return null;
        }
    }
}
