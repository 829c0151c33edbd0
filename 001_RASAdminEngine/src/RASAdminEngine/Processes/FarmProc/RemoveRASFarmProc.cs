/*
 * Removes the farm the current session is connected to, then disconnects the session. Before
 * removal it demands full-access permission, exactly one PA object and at most one site, and
 * throws RASOperationException when any of these fails. It passes the IP of the single PA, the
 * username and the plain-text password to CurrentSession.RemoveFarm and rethrows that call's error
 * message on failure.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;

namespace RASAdminEngine.Processes.FarmProc
{
    public class RemoveRASFarmProc : BaseProcess<RemoveRASFarmProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;
        public RemoveRASFarmProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // errMessage is passed by ref so that RemoveFarm can fill in the reason that is thrown
            // when it returns false.
            string errMessage = string.Empty;
            string password = string.Empty;

            if (InputModel.Password != null && InputModel.Password.Length != 0)
                password = ProcessHelpers.SecureStringToString(InputModel.Password);

            PermissionSettings permission = ListsProcessHelper.GetPermissionSettings();
            // The permission check comes before any list is read, so a caller without full access
            // learns nothing about the PA or site count.
            if (!permission.FullAccess)
                throw new RASOperationException("User must be an administrator.", RASErrorCategory.InvalidData);

            List<RASBaseObj> listOfPA = ListsProcessHelper.GetListOfListObj(RASObjects.PA, 0u);
            if (listOfPA.Count == 0) //should never happen
                throw new RASOperationException("Failed to get a list of PAs.", RASErrorCategory.InvalidOperation);
            else if (listOfPA.Count > 1)
                throw new RASOperationException("Farm has multiple PAs.", RASErrorCategory.InvalidData);

            List<RASBaseObj> listOfSites = ListsProcessHelper.GetListOfListObj(RASObjects.Site, 0u);
            if (listOfSites.Count > 1)
                throw new RASOperationException("Farm has multiple sites.", RASErrorCategory.InvalidOperation);

            // The count checks above leave exactly one element, so index 0 is in range and is the
            // only PA.
            PA primaryPANode = (PA)listOfPA[0];
            string remotePA = primaryPANode.IP;

            if (!CurrentSession.RemoveFarm(remotePA, InputModel.Username, password, ref errMessage))
                throw new RASOperationException(errMessage, RASErrorCategory.InvalidData);

            //disconnect
            uint rc = CurrentSession.Disconnect(true);
            // Disconnect runs only after a successful removal; a failing return code becomes an
            // operation exception through the helper.
            if (!CurrentSession.IsSuccess(rc))
                CommonProcessHelper.ThrowNewOperationException("Failed to disconnect.", rc);

            return null;
        }

    }
}
