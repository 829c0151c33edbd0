/*
 * Host assignment: NotAssigned is 0, user is 1 and device is 2.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum HostAssignmentType : uint
    {
        User = 1,
        Device = 2,
        NotAssigned = 0
    }
}
