/*
 * Exposes to COM a VDI service whose middleware chain ends in the adapter that the AWSEC2 adapter
 * factory builds.
 */
namespace VDIInteropServer
{
  using System.Runtime.InteropServices;

  [ComVisible(true)]
  [Guid("00E0870C-A008-428E-BE3F-1812BA722416")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class AWSEC2Service : VDIService
  {
    protected override Middleware.IVDIService CreateVDIServiceAdapter()
    { return Middleware.Adapters.AWSEC2.Factory.CreateAWSEC2Service(); }
  }
}
