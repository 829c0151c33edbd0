/*
 * Appends one CCD location to the profile or office container of an FSLogixSettings object.
 * UpdateObject picks the container from the inherited switches and throws ResourceExists on a
 * case-insensitive duplicate. Otherwise it adds the string and returns true.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.UserProfile;
using System.Management.Automation;
using FSLogix = RASAdminEngine.Core.OutputModels.UserProfile.FSLogix;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class AddFSLogixCCDLocationProcModel : BaseSetFSLogixProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string CCDLocation { get; set; }

        public override bool UpdateObject(FSLogixSettings model)
        {
            // A null model returns false, and nothing is read or changed.
            if (model == null) return false;
            
            FSLogix.ContainerSettings containerSettings;
            // ProfileContainer wins when both switches are set. With neither switch set, the call
            // throws InvalidArgument before any list is read.
            if (ProfileContainer)
                containerSettings = model.ProfileContainer;
            else if (OfficeContainer)
                containerSettings = model.OfficeContainer;
            else
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_CONTAINERTYPE_VALUE);
            
            foreach (var ccdLocation in containerSettings.CCDLocations)
            {
                // The match uses the current culture and ignores case, so a value that differs
                // only in letter case (ABC against abc) is rejected.
                if (ccdLocation.Equals(CCDLocation, System.StringComparison.CurrentCultureIgnoreCase))
                    throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_CCDLOCATION_ALREADY_IN_LIST);
            }
            
            containerSettings.CCDLocations.Add(CCDLocation);
            return true;
        }
    }
}
