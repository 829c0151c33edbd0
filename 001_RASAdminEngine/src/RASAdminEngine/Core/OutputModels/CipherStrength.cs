/*
 * Cipher strength level, from Low (0) to Custom (3).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum CipherStrength : uint
    {
        Low,
        Medium,
        High,
        Custom,
    }
}
