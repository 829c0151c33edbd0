/*
 * Reports the Allocator module code; Initialize in RASCmdlet registers it as the INativeModule
 * singleton.
 */
using RASAdminEngine.Core.Interfaces;

namespace RASAdmin.Helpers
{
    internal class NativeModule : INativeModule
    {
        public NativeModuleCode GetModuleCode() => NativeModuleCode.Allocator;
    }
}
