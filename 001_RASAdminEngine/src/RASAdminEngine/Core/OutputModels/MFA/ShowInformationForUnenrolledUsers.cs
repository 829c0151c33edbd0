/*
 * When to show information to unenrolled users: Always 0, IfEnrollmentIsAllowed 1, Never 2.
 */
namespace RASAdminEngine.Core.OutputModels.MFA {
    public enum ShowInformationForUnenrolledUsers : uint {
        Always = 0,
        IfEnrollmentIsAllowed = 1,
        Never = 2
    }
}
