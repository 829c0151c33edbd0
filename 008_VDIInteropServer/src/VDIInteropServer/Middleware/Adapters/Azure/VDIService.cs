/*
 * Adapts the generic VDIService base to Azure by turning key/value dictionaries into Azure backend
 * models and forwarding them to one client created in the constructor. Connect builds credentials
 * from four required settings. Clone and snapshot calls parse their dictionaries first and then
 * await the client's template control operations. The same client also serves as the VDIOperation
 * source, so the base class's guest, VPC, location and subnet queries run against it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VDIInteropServer.Middleware.Adapters.Azure
{
  using Converters;
  using VDIBackend;
  using VDIBackend.Azure;
  using VDIBackend.Azure.Models;

  internal class VDIService : VDIService<CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo>
  {
    /// <summary>
    /// This client backs every operation in this class and is also returned as VDIOperation, so the
    /// base class's queries use it too.
    /// </summary>
    private readonly IVDIClient<VDIConnectionSettings, CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo> m_VDIClient;

    // --------------------------------------------------------------------------------------

    internal VDIService()
    {
      // The as cast yields null if the factory's client does not implement this exact generic
      // interface, and any later call through m_VDIClient then throws NullReferenceException.
      m_VDIClient = AzureFactory.CreateVDIClient() as IVDIClient<VDIConnectionSettings, CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo>;
    }

    // --------------------------------------------------------------------------------------

    protected override async Task Connect(IReadOnlyDictionary<string,object> settings)
    {
      // Each GetValue throws InteropException when a key is missing or not a string, so bad
      // settings fail before the client is contacted.
      VDIConnectionSettings connectionSettings = new VDIConnectionSettings
      {
        TenantId = GetValue<string>(settings,"TenantId"),
        SubscriptionId = GetValue<string>(settings,"SubscriptionId"),
        ApplicationId = GetValue<string>(settings,"ApplicationId"),
        ApplicationSecret = GetValue<string>(settings, "ApplicationSecret")
      };
      await m_VDIClient.Connect(connectionSettings);
    }

    protected override void Disconnect() => m_VDIClient.Disconnect();


    // --------------------------------------------------------------------------------------
     
    protected override string GetGuestExtraInfo(string id) => "";

    protected override async Task CloneGuest(string id, string guestName, IReadOnlyDictionary<string, object> cloneInfoDictionary) 
    {
      // ParseCloneInfo runs before the clone call, so a missing or mistyped key aborts the
      // operation before anything starts.
      await m_VDIClient.TemplateOperation.Control.CloneTemplateToGuest(id,guestName,ParseCloneInfo(cloneInfoDictionary));
    }

    protected override async Task ConvertGuest(string id, bool toTemplate, IReadOnlyDictionary<string, object> templateInfoDictionary)
    {
      await Task.CompletedTask;
    }

    protected override async Task CreateGuestSnapshot(IReadOnlyDictionary<string, object> imageInfoDictionary)
    {
      // Snapshot creation and destruction both take the same six-key ImageInfo built by
      // ParseImageInfo.
      await m_VDIClient.TemplateOperation.Control.CreateGuestSnapshot(ParseImageInfo(imageInfoDictionary));
    }

    protected override async Task DestroyGuestSnapshot(IReadOnlyDictionary<string, object> imageInfoDictionary)
    {
      await m_VDIClient.TemplateOperation.Control.DestroyGuestSnapshot(ParseImageInfo(imageInfoDictionary));
    }


    // --------------------------------------------------------------------------------------

    private CloneInfo ParseCloneInfo(IReadOnlyDictionary<string, object> imageInfoDictionary)
    {
      // Every key is required. The three flags must hold boxed bool values; for example, a string
      // "true" fails the is-bool test and throws InteropException. Key names must match the
      // literals here exactly as written.
      CloneInfo cloneInfo = new CloneInfo
      {
        ResourceGroup = GetValue<string>(imageInfoDictionary, "ResourceGroup"),
        Location = GetValue<string>(imageInfoDictionary, "Location"),
        NetworkResouceGroup = GetValue<string>(imageInfoDictionary, "NetworkResouceGroup"),
        VirtualNetworkName = GetValue<string>(imageInfoDictionary, "VirtualNetworkName"),
        SubnetName = GetValue<string>(imageInfoDictionary, "SubnetName"),
        ImageVersion = GetValue<string>(imageInfoDictionary, "ImageVersion"),
        TemplateGuestID = GetValue<string>(imageInfoDictionary, "TemplateGuestID"),
        Identification = GetValue<string>(imageInfoDictionary, "Identification"),
        SecureBoot = GetValue<bool>(imageInfoDictionary, "SecureBootEnabled"),
        VTPM = GetValue<bool>(imageInfoDictionary, "VTPMEnabled"),
        IntegrityMonitoring = GetValue<bool>(imageInfoDictionary, "IntegrityMonitoring")
      };
      return cloneInfo;
    }

    private ImageInfo ParseImageInfo(IReadOnlyDictionary<string, object> imageInfoDictionary)
    {
      // All six keys are required strings, and the first missing or mistyped one throws
      // InteropException.
      ImageInfo imageInfo = new ImageInfo
      {
        ResourceGroup = GetValue<string>(imageInfoDictionary, "ResourceGroup"),
        Location = GetValue<string>(imageInfoDictionary, "Location"),
        GalleryName = GetValue<string>(imageInfoDictionary, "GalleryName"),
        ImageName = GetValue<string>(imageInfoDictionary, "ImageName"),
        ID = GetValue<string>(imageInfoDictionary, "ID"),
        VersionName = GetValue<string>(imageInfoDictionary, "VersionName"),

      };
      return imageInfo;
    }
    // --------------------------------------------------------------------------------------
    protected override IVDIOperation<CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo> VDIOperation => m_VDIClient;

  }
}
