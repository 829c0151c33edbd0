/*
 * Assignment target kind: none (0), user (1) or device (2).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum AssignmentType : uint
    {
        None,
        User,
        Device,
    };
}
