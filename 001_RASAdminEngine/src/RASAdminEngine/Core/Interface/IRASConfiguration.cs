/*
 * Configuration that supplies the name of the RAS server.
 */
namespace RASAdminEngine.Core.Interface
{
    public interface IRASConfiguration
    {
        string GetRASServer();
    }
}
