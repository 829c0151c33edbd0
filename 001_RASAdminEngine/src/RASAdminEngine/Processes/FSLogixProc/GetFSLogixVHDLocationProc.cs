/*
 * Returns the VHD location list of the profile container or the Office container from FSLogix
 * settings loaded by the base get process. Validation rejects a request with neither switch. If
 * both are set, the profile container is used.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
namespace RASAdminEngine.Processes.FSLogixProc
{
    public class GetFSLogixVHDLocationProcModel : BaseGetFSLogixProcModel
    {
        /// <summary>
        /// Unlike the sibling get models, this check reports a missing container as
        /// AdminEngine_InvalidArgument.
        /// </summary>
        public override bool ValidateInputModel()
        {
            // Either specify Profile or Office container
            if (!ProfileContainer.IsPresent && !OfficeContainer.IsPresent)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
                    ResourceName.IDS_MISSING_PARAMETERS);
            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Get", "FSLogixVHDLocation", typeof(GetFSLogixVHDLocationProc),
        typeof(GetFSLogixVHDLocationProcModel), APIVersion.v5)]

    public class GetFSLogixVHDLocationProc : BaseGetFSLogixProc<GetFSLogixVHDLocationProcModel>
    {
        public GetFSLogixVHDLocationProc(IContext context) : base(context)
        {
        }

        /// <summary>
        /// The trailing throw is reached only when neither switch is set, which validation normally
        /// prevents.
        /// </summary>
        protected override object BeginProcess()
        {
            Core.OutputModels.UserProfile.FSLogixSettings fslogixSettings = (Core.OutputModels.UserProfile.FSLogixSettings)base.BeginProcess();

            // Retrieve the relevant VHD Locations
            if (InputModel.ProfileContainer)
                return fslogixSettings.ProfileContainer.VHDLocations;
            else if (InputModel.OfficeContainer)
                return fslogixSettings.OfficeContainer.VHDLocations;
            else
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_MISSING_CONTAINER);
        }
    }
}
