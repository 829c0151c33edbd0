/*
 * Reason codes for an FSLogix profile outcome; 0 means the profile was attached.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum FSLogixReasonCode : uint
    {
        ProfileAttached = 0,
        NotInWhiteList = 1,
        InBlackList = 2,
        LocalProfileExists = 3,
        ProfileShortSid = 4,
        Unknown = 5,
    }
}
