/*
 * Removes one auto-condition, chosen by id, from a RADIUS MFA configuration and closes the gap it
 * leaves in the priority order. The model's UpdateObject finds the entry, removes it, then shifts
 * later priorities down by one. The process class registers this model as a Remove command for API
 * version 5 through the shared base.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.MFA;

namespace RASAdminEngine.Processes.MFAProc
{
    public class RemoveMFARadiusAutoConditionProcModel : BaseSetMFARadiusProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateRange]
        public uint AutoConditionId { get; set; }


        /// <summary>
        /// Throws when no MFA object is given or when no condition has the requested id. Returns
        /// true once the list has been changed.
        /// </summary>
        public override bool UpdateObject(MFA model)
        {
            if (model == null)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_RADIUS_NOT_FOUND);
            CheckMFARadiusType(model.Type);
            // The cast follows the type check, so a model that fails that check is rejected there
            // rather than at the cast.
            var radius = (MFARadius)model;
            MFARadiusAutoCondition foundAutoCondition = null;
            // The loop stops at the first match, so if ids repeat, only the earliest entry is
            // removed.
            foreach (var autoCondition in radius.AutoConditions.AutoConditionsList)
            {
                if (autoCondition.Id == AutoConditionId)
                {
                    foundAutoCondition = autoCondition;
                    break;
                }
            }
            if (foundAutoCondition == null)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound,
                    ResourceName.IDS_RADIUS_SETTING_WAS_NOT_FOUND, Id);
            // The priority is kept before removal because the loop below compares against it.
            var deletedPriority = foundAutoCondition.Priority;
            radius.AutoConditions.AutoConditionsList.Remove(foundAutoCondition);
            // Renumbering keeps priorities contiguous. With priorities 1, 2, 3, 4 and 2 deleted,
            // the remaining 1, 3, 4 become 1, 2, 3.
            foreach (var autoCondition in radius.AutoConditions.AutoConditionsList)
            {
                if (autoCondition.Priority > deletedPriority)
                    autoCondition.Priority--;
            }

            return true;
        }
    }

    [SignalRCommand("Remove", "MFARadiusAutoCondition", typeof(RemoveMFARadiusAutoConditionProc), typeof(RemoveMFARadiusAutoConditionProcModel), APIVersion.v5)]
    public class RemoveMFARadiusAutoConditionProc : BaseSetMFARadiusProc<RemoveMFARadiusAutoConditionProcModel>
    {
        public RemoveMFARadiusAutoConditionProc(Context context) : base(context, "Radius Auto Condition")
        {
        }
    }
}
