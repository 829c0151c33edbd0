/*
 * Creates the AWS EC2 service and the XML converters for clone and guest extra info, exposing
 * these internal classes only through their interfaces.
 */
namespace VDIInteropServer.Middleware.Adapters.AWSEC2
{
  using Converters;
  using VDIBackend.AWSEC2.Models;

  public static class Factory
  {
    public static IVDIService CreateAWSEC2Service()
    {
      return new VDIService() as IVDIService;
    }


    /// <summary>
    /// The XML is parsed in the constructor, so malformed text throws here rather than at
    /// Deserialize.
    /// </summary>
    public static IDeserializer<CloneInfo> CreateCloneExtraInfoDeserializer(string cloneExtraInfo)
    {
      return new CloneExtraInfoDeserializer(cloneExtraInfo) as IDeserializer<CloneInfo>;
    }

    public static ISerializer CreateGuestExtraInfoSerializer(GuestExtraInfo guestExtraInfo, GuestOptions guestOptions)
    {
      return new GuestExtraInfoSerializer(guestExtraInfo, guestOptions);
    }
  }
}
