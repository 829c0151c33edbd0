/*
 * Multi-monitor setting: 0 enables it and 2 defers to client settings.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum AllowMultiMonitor : uint
    {
        Enabled,
        Disabled,
        UseClientSettings,
    };
}
