/*
 * Creates the Azure VDI service and exposes it only through IVDIService.
 */
namespace VDIInteropServer.Middleware.Adapters.Azure
{
  public static class Factory
  {
    public static IVDIService CreateAzureService()
    {
      return new VDIService() as IVDIService;
    }



  }
}
