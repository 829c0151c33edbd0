/*
 * Extends type-augmenter lookup with an authentication callback, a localhost check and the API
 * version.
 */
namespace RASAdminEngine.Core.Interfaces
{
    public interface IProcessHandler : ITypeAugmenterManager
	{
		void OnAuthenticatedCallback(IContext peContext);
        bool IsLocalhostConnection();
        APIVersion GetApiVersion();
    }
}
