/*
 * VM action after a disconnect. 0 keeps the current state, and the other codes match
 * VMPowerAction.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum VDIDisconnectMode : uint
    {
        KeepCurrentState = 0,
        Stop = 2,
        Reset = 3,
        Suspend = 4,
        Restart = 8,
    };
}
