/*
 * Access decision with int values: Deny is 0 and Permit is 1.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum Permission
    {
        Deny,
        Permit,
    }
}
