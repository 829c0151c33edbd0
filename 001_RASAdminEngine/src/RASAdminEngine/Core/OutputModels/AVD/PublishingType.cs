/*
 * What an AVD pool publishes: RemoteApp is 0 and Desktop is 1.
 */
namespace RASAdminEngine.Core.OutputModels.AVD
{
    public enum PublishingType : uint
    {
        RemoteApp,
        Desktop,
    }
}
