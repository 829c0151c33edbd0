/*
 * Host connection states numbered 0-4, with Unknown at 0xFFFFFFFF (uint.MaxValue) so it sits
 * outside the sequence; zero, the default, is Disconnected.
 */
namespace RASAdminEngine.Core.OutputModels.ProviderSystemInfo 
{
    /// <summary>
    /// Any change please update KnowEnum::VDIHostConn
    /// </summary>
    public enum VDIHostConn: uint
    {
        Unknown = 0xFFFFFFFF,
        Disconnected = 0x00000000,
        Preparing = 0x00000001,
        Waiting = 0x00000002,
        Connected = 0x00000003, 
        RASTemplate = 0x00000004
    }
}
