/*
 * Removes one CCD location from the profile container or the Office container. The model's
 * UpdateObject edits the FSLogix settings that BaseSetFSLogixProc finds and saves, and the process
 * class adds no behaviour of its own. A location that is not in the list makes the command fail
 * instead of silently succeeding.
 */
using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using System.Management.Automation;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class RemoveFSLogixCCDLocationProcModel : BaseSetFSLogixProcModel
    {
        [Parameter(Mandatory = true)]
        [Core.Attributes.ValidateLength]
        public string CCDLocation { get; set; }

        /// <summary>
        /// A null model returns false without touching anything. Matching ignores case under the
        /// current culture, so "\\srv\ccd" removes "\\SRV\CCD". Only the first match is removed, so
        /// a duplicate entry stays in the list.
        /// </summary>
        public override bool UpdateObject(Core.OutputModels.UserProfile.FSLogixSettings model)
        {
            if (model == null) return false;

            Core.OutputModels.UserProfile.FSLogix.ContainerSettings container;

            if (ProfileContainer) container = model.ProfileContainer;
            else if (OfficeContainer) container = model.OfficeContainer;
            else throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_MISSING_CONTAINER);

            bool isCCDLocationFound = false;
            foreach (var ccdLocationEntry in container.CCDLocations)
            {
                if (ccdLocationEntry.Equals(CCDLocation, StringComparison.CurrentCultureIgnoreCase))
                {
                    isCCDLocationFound = true;
                    container.CCDLocations.Remove(ccdLocationEntry);
                    // Leaving the loop right after Remove means the enumerator is never advanced
                    // over a collection that has changed. Standard .NET lists reject that advance
                    // with an exception.
                    break;
                }
            }

            if (!isCCDLocationFound)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);

            return true;
        }
    }


    [SignalRCommand("Remove", "FSLogixCCDLocation", typeof(RemoveFSLogixCCDLocationProc),
    typeof(RemoveFSLogixCCDLocationProcModel), APIVersion.v5)]

    public class RemoveFSLogixCCDLocationProc : BaseSetFSLogixProc<RemoveFSLogixCCDLocationProcModel>
    {
        /// <summary>
        /// The constructor takes the concrete Context and passes it to the base constructor that
        /// accepts IContext.
        /// </summary>
        public RemoveFSLogixCCDLocationProc(Context context) : base(context)
        {
        }
    }
}
