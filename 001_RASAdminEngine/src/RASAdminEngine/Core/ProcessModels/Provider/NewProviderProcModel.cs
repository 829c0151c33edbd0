using RASAdminEngine.Core.OutputModels.Provider;

namespace RASAdminEngine.Processes.ProviderProc
{
    /// <summary>
    /// Object that describes the parameters of a Provider
    /// </summary>
    public class NewProviderProcModel : NewProviderProcModel<Core.OutputModels.Provider.Provider>
    {
    }
}
