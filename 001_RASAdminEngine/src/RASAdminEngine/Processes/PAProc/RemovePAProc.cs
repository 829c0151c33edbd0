/*
 * Removes a PA and optionally uninstalls its agent, with credentials required by the WithCreds
 * sets. The PA is found by server name, by Id, or by the Id of a piped object, through lookups
 * whose last argument is true here while the Get command passes false. Every exit with a found PA,
 * except a successful update, calls UnlockObj on it. A master (Priority 0) is refused and a PA
 * already marked for deletion only logs a warning. Any other PA is updated with the uninstall
 * request.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System;
using Newtonsoft.Json;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.PAProc
{
    public class RemovePAProcModel : BaseInputModel
    {
        /// <summary>
        /// Parameter Set "Server" and "ServerWithCredential" are same except mandatory password and username.
        /// There is no coding support for intersecting parameter sets, hence doubling the parameter set in definition implementation.
        /// https://msdn.microsoft.com/en-us/library/dd878348(v=vs.85).aspx
        /// </summary>

        [Parameter(ParameterSetName = "Server", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true, Position = 0)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public string Server { get; set; }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false, Position = 1)]
        [ValidateRange(1, uint.MaxValue)]
        [HiddenInREST]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true, Position = 0)]
        [ValidateRange(1, uint.MaxValue)]
        [HiddenInREST]
        public uint Id { get; set; }

        /// <summary>
        /// Not offered in the WithCreds sets, so there it stays unset and uninstall is always
        /// requested; in the plain sets it is inverted into the uninstall flag.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = false)]
        [Parameter(ParameterSetName = "Id", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObject", Mandatory = false)]
        [HiddenInREST]
        public SwitchParameter NoUninstall { get; set; }

        /// <summary>
        /// Both credentials are mandatory in the WithCreds sets and absent elsewhere, in which case
        /// Username and plainPassword reach the helper as null.
        /// </summary>
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [HiddenInREST]
        public string Username { get; set; }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [JsonConverter(typeof(SecureStringConverter))]
        [HiddenInREST]
        public SecureString Password { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        public PA InputObject { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }
        public override bool Validate()
        {
            return true;
        }
    }

    public class RemovePAProc : BaseProcess<RemovePAProcModel>
    {
        ListsProcessHelper ListsProcessHelper;
        public RemovePAProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Decoded before the lookup so it is ready for the uninstall call; it stays null when
            // no Password was given.
            string plainPassword = null;
            if (InputModel.Password != null && InputModel.Password.Length > 0)
                plainPassword = ProcessHelpers.SecureStringToString( InputModel.Password);

            PA selectedPA = null;
            switch (InputModel.ParameterSetName)
            {
                case "Server":
                case "ServerWithCreds":
                    // Unlike GetPAProc, the final argument is true; the UnlockObj calls below pair
                    // with these lookups.
                    selectedPA = (PA)ListsProcessHelper.GetListObjByName(RASObjects.PA, InputModel.SiteId, InputModel.Server, true);
                    break;
                case "Id":
                case "IdWithCreds":
                    selectedPA = (PA)ListsProcessHelper.GetListObjByID(RASObjects.PA, InputModel.Id, true);
                    break;

                case "InputObject":
                case "InputObjectWithCreds":
                    selectedPA = (PA)ListsProcessHelper.GetListObjByID(RASObjects.PA, InputModel.InputObject.Id, true);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
            // A null lookup result ends the call quietly with null.
            if (selectedPA != null)
            {
                // Unlocks before throwing, as the other exits that do not update also do.
                if (selectedPA.Priority == 0)
                {
                    ListsProcessHelper.UnlockObj(selectedPA);
                    throw new RASOperationException("Cannot delete Master Publishing agent.", RASErrorCategory.InvalidOperation);
                }
                // A PA already marked for deletion is not treated as an error; it is only logged
                // as a warning and released without being updated again.
                if (selectedPA.MarkedForDeletion)
                {
                    CurrentSession.Log("Publishing agent '" + selectedPA.Server + "' is already 'MarkedForDeletion'.", LogLevel.Warning);
                    ListsProcessHelper.UnlockObj(selectedPA);
                }
                else
                {
                    try
                    {
                        // Any exception from the update unlocks the PA and is rethrown as a
                        // RASOperationException with the original as inner exception, so callers
                        // see InvalidResult whatever the cause.
                        ListsProcessHelper.UpdateListObjWithUninstall(selectedPA, 536870912, RASAgentOSType.Win32, !InputModel.NoUninstall, InputModel.Username, plainPassword);
                    }
                    catch (Exception ex)
                    {
                        ListsProcessHelper.UnlockObj(selectedPA);
                        throw new RASOperationException("Error occured", RASErrorCategory.InvalidResult, ex);
                    }
                }
            }
            // Returns null in every case that does not throw, whether the PA was updated, skipped
            // or not found.
            return null;
        }
    }
}
