/*
 * Scanner redirection technology: TWAIN (0) or WIA (1).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum ScanType : uint
    {
        TWAIN = 0,
        WIA = 1,
    };
}
