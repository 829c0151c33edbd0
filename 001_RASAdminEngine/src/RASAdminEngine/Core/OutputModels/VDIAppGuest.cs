/*
 * The actions available for a VDI app guest: disable or reboot.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum ActionType : uint
    {
        Disable = 0,
        Reboot = 1
    }
}
