/*
 * Exposes one ITypeAugmenter; IProcessHandler inherits this, so every handler supplies one.
 */
namespace RASAdminEngine.Core.Interfaces
{
	public interface ITypeAugmenterManager
	{
		ITypeAugmenter GetTypeAugmenter();
	}
}
