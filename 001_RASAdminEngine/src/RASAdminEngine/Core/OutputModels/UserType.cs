/*
 * Directory principal kind, from User (1) to Computer (4).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum UserType : uint
    {
        User = 1,
        Group = 2,
        ForeignSecurityPrincipal = 3,
        Computer = 4,
    }
}
