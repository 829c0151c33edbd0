/*
 * Enrollment policy: Allow 0, AllowUntil 1, DoNotAllow 2.
 */
namespace RASAdminEngine.Core.OutputModels.MFA {
    public enum UserEnrollment : uint {
        Allow = 0,
        AllowUntil = 1,
        DoNotAllow = 2
    }
}
