/*
 * Removes an Active Directory group from a site's exclusion list. Like the add command, it
 * requires an Account or a SID and relies on BaseSetExcludeADGroupProc for loading and saving. Its
 * UpdateObject replaces the list with the one ExcludeADGroupEntry.Remove returns, and does not
 * check group type or duplicates.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ExcludeADGroupProc
{
    public class RemoveExcludeADGroupProcModel : BaseSetExcludeADGroupProcModel
    {
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Account { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SID { get; set; }

        public override bool UpdateObject(ExcludeADGroupsSettings model)
        {
            if (model == null)
                return false;

            // The returned list replaces model.ExcludeADGroups outright; the session is passed so
            // Account and SID can be matched.
            model.ExcludeADGroups = ExcludeADGroupEntry.Remove(ParentProcess.GetSession(), model.ExcludeADGroups, Account, SID);

            return true;
        }

        public override bool ValidateInputModel()
        {
            // If both values are empty, the call is rejected before any lookup.
            if (string.IsNullOrEmpty(Account) && string.IsNullOrEmpty(SID))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_PARAMETERS_FOR_SID_OR_ACCOUNT);

            return base.ValidateInputModel();
        }
    }

    [SignalRCommand(SignalRCommand.Remove, SignalRCommand.ExcludeADGroup, typeof(RemoveExcludeADGroupProc), typeof(RemoveExcludeADGroupProcModel), APIVersion.v5)]
    public class RemoveExcludeADGroupProc : BaseSetExcludeADGroupProc<RemoveExcludeADGroupProcModel>
    {
        public RemoveExcludeADGroupProc(Context context) : base(context)
        {
        }
    }
}
