/*
 * Action on reaching a limit: codes 0 and 4 do not start, while codes 1 to 3 start.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum LimitNotify : uint
    {
        WarnUserAndNoStart                      = 0,
        WarnUserAndStart                        = 1,
        NotifyAdminAndStart                     = 2,
        NotifyUserAdminAndStart                 = 3,
        NotifyUserAdminAndNoStart               = 4,
    }
}
