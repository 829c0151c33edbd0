/*
 * Lets a module report its NativeModuleCode through a single getter.
 */
namespace RASAdminEngine.Core.Interfaces
{
    public interface INativeModule
    {
        NativeModuleCode GetModuleCode();
    }
}
