/*
 * Removes one VHD location from the profile container or the Office container. The model's
 * UpdateObject edits the FSLogix settings located and saved by BaseSetFSLogixProc, and the process
 * class only forwards its context. Removing a location that is not present raises ObjectNotFound.
 */
using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using System.Management.Automation;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class RemoveFSLogixVHDLocationProcModel : BaseSetFSLogixProcModel
    {
        [Parameter(Mandatory = true)]
        [Core.Attributes.ValidateLength]
        public string VHDLocation { get; set; }

        /// <summary>
        /// A null model returns false. Matching ignores case under the current culture, and only
        /// the first matching entry is removed, so duplicates remain.
        /// </summary>
        public override bool UpdateObject(Core.OutputModels.UserProfile.FSLogixSettings model)
        {
            if (model == null) return false;

            Core.OutputModels.UserProfile.FSLogix.ContainerSettings container;

            if (ProfileContainer) container = model.ProfileContainer;
            else if (OfficeContainer) container = model.OfficeContainer;
            else throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_MISSING_CONTAINER);

            bool isVHDLocationFound = false;
            foreach (var vhdLocation in container.VHDLocations)
            {
                if (vhdLocation.Equals(VHDLocation, StringComparison.CurrentCultureIgnoreCase))
                {
                    isVHDLocationFound = true;
                    container.VHDLocations.Remove(vhdLocation);
                    // Breaking immediately after Remove keeps the foreach from advancing over the
                    // changed collection.
                    break;
                }
            }

            // The flag separates "removed" from "not found", including the case of an empty list,
            // and the not-found case becomes an error.
            if (!isVHDLocationFound)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);

            return true;
        }
    }

    [SignalRCommand("Remove", "FSLogixVHDLocation", typeof(RemoveFSLogixVHDLocationProc),
   typeof(RemoveFSLogixVHDLocationProcModel), APIVersion.v5)]

    public class RemoveFSLogixVHDLocationProc : BaseSetFSLogixProc<RemoveFSLogixVHDLocationProcModel>
    {
        public RemoveFSLogixVHDLocationProc(Context context) : base(context)
        {
        }
    }
}
