/*
 * Reads localized strings from the ResourceManager registered with ProcessEngine, which is fetched
 * once at construction.
 */
using System.Globalization;
using System.Resources;
using System.Text;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Core.Services
{
    public class ResourceManagerService : IResourceService
    {
        private ResourceManager resourceManager;
        public ResourceManagerService()
        {
            resourceManager = ProcessEngine.GetService<ResourceManager>();
        }
        /// <summary>
        /// Returns whatever ResourceManager.GetString gives for that name and culture, including
        /// its fallback to parent cultures.
        /// </summary>
        public string GetString(string resourceName, CultureInfo resourceLocale)
        {
            return resourceManager.GetString(resourceName, resourceLocale);
        }
    }
}
