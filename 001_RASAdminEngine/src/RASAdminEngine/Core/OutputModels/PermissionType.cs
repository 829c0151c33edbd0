/*
 * Administrator kind: power (0), root (1) or custom (2).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum PermissionType : uint
    {
        PowerAdmin,
        RootAdmin,
        CustomAdmin
    }
}
