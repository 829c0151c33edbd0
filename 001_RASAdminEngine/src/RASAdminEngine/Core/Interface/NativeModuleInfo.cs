/*
 * Native modules report a code, and NativeModuleCode lists the named codes.
 */
namespace RASAdminEngine.Core.Interface
{
    public interface INativeModule
    {
        NativeModuleCode GetModuleCode();
    }

    public enum NativeModuleCode : int
    {
        None = 255,
        PSInterface = 83,
        WebAdminService = 105
    }
}
