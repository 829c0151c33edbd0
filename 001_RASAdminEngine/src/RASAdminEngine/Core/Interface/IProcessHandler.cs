/*
 * A handler that a context calls back after authentication succeeds.
 */
namespace RASAdminEngine.Core.Interface
{
    public interface IProcessHandler
    {
        void OnAuthenticatedCallback(IContext peContext);
    }
}
