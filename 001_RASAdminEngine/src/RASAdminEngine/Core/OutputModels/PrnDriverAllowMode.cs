/*
 * Printer redirection driver rule: any driver, only the specified driver, or all except the
 * specified driver, numbered 0–2.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum PrnDriverAllowMode : uint
    {
        AllowRedirUsingAnyDriver = 0,
        AllowRedirUsingSpecifiedDriver = 1,
        DoNotAllowRedirUsingSpecifiedDriver = 2,
    };
}
