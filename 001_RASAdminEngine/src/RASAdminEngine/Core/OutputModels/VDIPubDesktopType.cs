/*
 * VDIHost and VDIDesktop both equal 0, so VDITemplate is 1.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum VDIPubDesktopType : uint
    {
        VDIHost,
        VDIDesktop = 0,
        VDITemplate
    };
}
