/*
 * Removes a farm using administrator credentials. BeginProcess checks that the caller has full
 * access and that the farm has exactly one connection broker and at most one site. It then asks
 * the session to remove the farm at that broker's IP and finally disconnects the session. Each
 * failed check throws a RASOperationException before the removal is attempted.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using Newtonsoft.Json;
using System.Security;
using System.Management.Automation;
using System.Collections.Generic;

namespace RASAdminEngine.Processes.FarmProc
{
    public class RemoveFarmProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = ParameterSet.ServerCreds, Mandatory = true, Position = 0)]
        [ValidateNotNullOrEmpty]
        public string Username { get; set; } = string.Empty;

        [Parameter(ParameterSetName = ParameterSet.ServerCreds, Mandatory = true, Position = 1)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }
    }

    [SignalRCommand(SignalRCommand.Remove, SignalRCommand.Farm, typeof(RemoveFarmProc), typeof(RemoveFarmProcModel), APIVersion.v5)]
    public class RemoveFarmProc : BaseProcess<RemoveFarmProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public RemoveFarmProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            string errorMessage = string.Empty;
            string password = string.Empty;

            // A null or empty password is passed on as an empty string.
            if (InputModel.Password != null && InputModel.Password.Length > 0)
                password = ProcessHelpers.SecureStringToString(InputModel.Password);

            Core.OutputModels.PermissionSettings permissions = ListsProcessHelper.GetPermissionSettings();
            // Only callers whose permissions report FullAccess may go further.
            if (!permissions.FullAccess)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_USER_MUST_BE_AN_ADMINISTRATOR);
            }

            List<RASBaseObj> listOfConnectionBrokers = ListsProcessHelper.GetListOfListObj(RASObject.ConnectionBroker, 0);

            // Zero brokers is reported as a failure to get the list; more than one broker is
            // refused separately below.
            if (listOfConnectionBrokers.Count == 0)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_FAILED_TO_GET_A_LIST_OF_CONNECTION_BROKERS);

            if (listOfConnectionBrokers.Count > 1)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_FARM_HAS_MULTIPLE_CONNECTION_BROKER);

            List<RASBaseObj> listOfSites = ListsProcessHelper.GetListOfListObj(RASObject.Site, 0);

            // A farm with no sites passes this check; only more than one site is refused.
            if (listOfSites.Count > 1)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_FARM_HAS_MULTIPLE_SITES);

            // The single broker's IP identifies the farm for RemoveFarm.
            ConnectionBroker cb = (ConnectionBroker)listOfConnectionBrokers[0];
            string IP = cb.IP;

            // The session fills errorMessage through ref, and its text is carried in the thrown
            // error.
            if (!CurrentSession.RemoveFarm(IP, InputModel.Username, password, ref errorMessage))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_ERROR_MESSAGE, errorMessage);

            // The session is disconnected only after the farm removal succeeds. A failure code is
            // cast straight to ErrorCode for the exception.
            uint invokeRes = CurrentSession.Disconnect(true);
            if (!CurrentSession.IsSuccess(invokeRes))
                throw new RASOperationException((ErrorCode)invokeRes, ResourceName.IDS_FAILED_TO_DISCONNECT);

            return null;
        }
    }
}
