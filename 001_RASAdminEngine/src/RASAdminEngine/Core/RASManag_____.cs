/*
 * The two user groups, identified by numeric codes 0 and 1.
 */
namespace RASAdminEngine.Core
{
    public enum UserGroupTypes : uint
    {
        RDUsers = 0,
        Administrators = 1
    }
}
