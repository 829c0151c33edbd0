/*
 * A process starts from an input model and exposes its handler, context and session.
 */
namespace RASAdminEngine.Core.Interface
{
    public interface IProcess
    {
        object BeginProcess(IInputModel model);
        void SetProcessHandler(IProcessHandler handler);
        IContext GetContext();
        IRemoteSettings GetSession();
    }
}
