/*
 * Redirect action; Redirect is bit 0, so its value is 1.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum RedirectActionType: uint
    {
        DoNotRedirect   = 0,
        Redirect        = (1 << 0),
    };
}
