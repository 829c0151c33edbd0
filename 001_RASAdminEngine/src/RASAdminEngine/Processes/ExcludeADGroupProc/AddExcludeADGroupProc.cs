/*
 * Adds one Active Directory group to the exclusion list of a site. ValidateInputModel insists on
 * an Account or a SID. UpdateObject then resolves them through the session into an
 * ExcludeADGroupEntry, and the shared BaseSetExcludeADGroupProc handles loading and saving the
 * site's settings.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ExcludeADGroupProc
{
    public class AddExcludeADGroupProcModel : BaseSetExcludeADGroupProcModel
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

            ExcludeADGroupEntry excludeADGroup = new ExcludeADGroupEntry(ParentProcess.GetSession(), Account, SID, false);

            // An entry that resolves to anything other than a group is not added; the method
            // returns false without raising an error.
            if (excludeADGroup.Type != UserType.Group)
                return false;

            // Duplicates are found with IndexOf, so the entry type's equality decides what counts
            // as the same group. A match aborts the whole call with ResourceExists.
            if (model.ExcludeADGroups.IndexOf(excludeADGroup) != -1)
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_NOT_ALLOWED_TO_ADD_DUPLICATES);

            model.ExcludeADGroups.Add(excludeADGroup);

            return true;
        }

        public override bool ValidateInputModel()
        {
            // Either value alone is enough; if both are empty, the call fails before the base
            // checks run.
            if (string.IsNullOrEmpty(Account) && string.IsNullOrEmpty(SID))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_PARAMETERS_FOR_SID_OR_ACCOUNT);

            return base.ValidateInputModel();
        }
    }

    [SignalRCommand(SignalRCommand.Add, SignalRCommand.ExcludeADGroup, typeof(AddExcludeADGroupProc), typeof(AddExcludeADGroupProcModel), APIVersion.v5)]
    public class AddExcludeADGroupProc : BaseSetExcludeADGroupProc<AddExcludeADGroupProcModel>
    {
        public AddExcludeADGroupProc(Context context) : base(context)
        {
        }
    }
}
