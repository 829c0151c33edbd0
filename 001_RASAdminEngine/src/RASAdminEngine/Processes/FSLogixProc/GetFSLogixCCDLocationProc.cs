/*
 * Returns the CCD location list of either the profile container or the Office container, taken
 * from FSLogix settings loaded by the base get process. The model rejects a request that sets
 * neither switch, so the process only has to choose between the two.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using System.Management.Automation;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class GetFSLogixCCDLocationProcModel : BaseGetFSLogixProcModel
    {
        /// <summary>
        /// Runs before the base validation, so a missing container switch is reported before any
        /// inherited check.
        /// </summary>
        public override bool ValidateInputModel()
        {
            // Either specify Profile or Office container
            if (!ProfileContainer.IsPresent && !OfficeContainer.IsPresent)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_MISSING_PARAMETERS);

            return base.ValidateInputModel();
        }
    }


    [SignalRCommand("Get", "FSLogixCCDLocation", typeof(GetFSLogixCCDLocationProc),
        typeof(GetFSLogixCCDLocationProcModel), APIVersion.v5)]

    public class GetFSLogixCCDLocationProc : BaseGetFSLogixProc<GetFSLogixCCDLocationProcModel>
    {
        public GetFSLogixCCDLocationProc(IContext context) : base(context)
        {
        }

        /// <summary>
        /// If both switches are set, the profile container is checked first and wins. The final
        /// throw only matters if validation was bypassed.
        /// </summary>
        protected override object BeginProcess()
        {
            Core.OutputModels.UserProfile.FSLogixSettings fslogixSettings = (Core.OutputModels.UserProfile.FSLogixSettings)base.BeginProcess();

            // Retrieve the CCD Locations
            if (InputModel.ProfileContainer)
                return fslogixSettings.ProfileContainer.CCDLocations;
            else if (InputModel.OfficeContainer)
                return fslogixSettings.OfficeContainer.CCDLocations;
            else
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_MISSING_CONTAINER);
        }
    }
}
