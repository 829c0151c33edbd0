/*
 * Looks up a named string resource for a given culture.
 */
using System.Globalization;

namespace RASAdminEngine.Core.Interfaces
{
	public interface IResourceService
	{
		string GetString(string resourceName, CultureInfo resourceLocale);
	}
}
