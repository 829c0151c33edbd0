/*
 * Proxy use: none (0) or manually configured settings (1).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum ProxyMode : uint
    {
        NoProxy = 0,
        ManualSettings = 0x00000001,
    }
}
