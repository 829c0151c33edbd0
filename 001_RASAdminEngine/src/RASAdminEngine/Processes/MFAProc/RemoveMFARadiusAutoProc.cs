/*
 * Deletes one RADIUS automation entry, chosen by its id, from an MFA configuration. The model
 * checks that the object exists and has RADIUS type, finds the first entry whose id matches, and
 * removes it. It then lowers each later priority by one so the order has no gap. The process class
 * exposes this as a Remove command for API version 5.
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
    public class RemoveMFARadiusAutoProcModel : BaseSetMFARadiusProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateRange]
        public uint RadiusAutoId { get; set; }


        /// <summary>
        /// Returns true after the list is changed. A null model or an unmatched id throws instead.
        /// </summary>
        public override bool UpdateObject(MFA model)
        {
            if (model == null)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_RADIUS_NOT_FOUND);
            CheckMFARadiusType(model.Type);
            var radius = (MFARadius) model;
            MFARadiusAutoInfo foundRadiusAuto = null;
            // The search returns the first entry with a matching id.
            foreach (var autoInfo in radius.AutomationInfoList)
            {
                if (autoInfo.Id == RadiusAutoId)
                {
                    foundRadiusAuto = autoInfo;
                    break;
                }
            }
            if (foundRadiusAuto == null)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound,
                    ResourceName.IDS_RADIUS_SETTING_WAS_NOT_FOUND, Id);
            // The saved priority decides which remaining entries move. For example, deleting
            // priority 3 from 1 to 5 turns 4 and 5 into 3 and 4, and leaves 1 and 2 alone.
            var deletedPriority = foundRadiusAuto.Priority;
            radius.AutomationInfoList.Remove(foundRadiusAuto);
            foreach (var autoInfo in radius.AutomationInfoList)
            {
                if (autoInfo.Priority > deletedPriority)
                    autoInfo.Priority--;
            }
            
            return true;
        }
    }

    [SignalRCommand("Remove", "MFARadiusAuto", typeof(RemoveMFARadiusAutoProc), typeof(RemoveMFARadiusAutoProcModel), APIVersion.v5)]
    public class RemoveMFARadiusAutoProc : BaseSetMFARadiusProc<RemoveMFARadiusAutoProcModel>
    {
        public RemoveMFARadiusAutoProc(Context context) : base(context, "Radius Auto")
        {
        }
    }
}
