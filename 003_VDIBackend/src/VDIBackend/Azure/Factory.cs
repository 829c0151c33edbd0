/*
 * Builds the Azure VDI client: the parameterless AzureFactory.CreateVDIClient passes a new
 * AzureFactory to the base helper, which returns an unconnected Azure VDIClient.
 */
using VDIBackend.Azure.Models;

namespace VDIBackend.Azure
{
    public abstract class Factory : IFactory
    {
        /// <summary>
        /// Creates the VDI client for Azure.
        /// </summary>
        /// <param name="factory"></param>
        /// <returns></returns>
        public static IVDIClient<VDIConnectionSettings, CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo> CreateVDIClient(IFactory factory)
            => new VDIClient(factory);
    }

    public class AzureFactory : Factory
    {
        /// <summary>
        /// The new modifier hides the base one-argument helper, so callers need no factory.
        /// </summary>
        public static new IVDIClient<VDIConnectionSettings, CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo> CreateVDIClient() =>
                     Factory.CreateVDIClient(new AzureFactory());
    }
}
