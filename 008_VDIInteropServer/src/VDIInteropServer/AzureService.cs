/*
 * Exposes to COM a VDI service whose middleware chain ends in the adapter that the Azure adapter
 * factory builds.
 */
namespace VDIInteropServer
{
  using System.Runtime.InteropServices;

  [ComVisible(true)]
  [Guid("9453F206-7E4A-4B90-B941-E977281AD98D")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class AzureService : VDIService
  {
    protected override Middleware.IVDIService CreateVDIServiceAdapter()
    { return Middleware.Adapters.Azure.Factory.CreateAzureService(); }
  }
}
