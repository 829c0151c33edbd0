/*
 * Power action codes; None is 0, and Restart is 8, not 5.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum VMPowerAction : uint
    {
        None = 0x00000000,
        Start = 0x00000001,
        Stop = 0x00000002,
        Reset = 0x00000003,
        Suspend = 0x00000004,
        Restart = 0x00000008
    };
}
