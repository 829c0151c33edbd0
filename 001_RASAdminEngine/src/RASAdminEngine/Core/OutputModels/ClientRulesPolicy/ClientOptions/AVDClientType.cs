/*
 * AVD client kind: AVDClient (0), WindowsApp (1) or WindowsAppCustom (2).
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions
{
    public enum AVDClientType : uint
    {
        AVDClient,
        WindowsApp,
        WindowsAppCustom,
    }
}
