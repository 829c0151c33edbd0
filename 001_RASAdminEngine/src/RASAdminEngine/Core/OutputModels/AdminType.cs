/*
 * Kind of administrator account: user, group or user group, numbered 0–2.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum AdminType : uint
    {
        User,
        Group,
        UserGroup,
    };
}
