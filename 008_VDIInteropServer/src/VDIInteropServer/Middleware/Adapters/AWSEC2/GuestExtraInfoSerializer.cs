/*
 * Builds an XML string under a RootXML element from the guest options and, when present, the
 * guest's key pair details. Serialize writes GuestOptions first and KeyPairInfo second, then
 * returns the cached tree as text. The root element is created once in the constructor and shared
 * by both writing steps.
 */
using System.Xml;

namespace VDIInteropServer.Middleware.Adapters.AWSEC2
{
  using Converters;
  using VDIBackend.AWSEC2.Models;

  internal class GuestExtraInfoSerializer : ISerializer
  {
    private readonly XmlNode m_RootXML;
    private readonly GuestExtraInfo m_GuestExtraInfo;
    private readonly GuestOptions m_GuestOptions;

    internal GuestExtraInfoSerializer(GuestExtraInfo guestExtraInfo, GuestOptions guestOptions)
    {
      m_RootXML = new XmlDocument().CreateCachedElement("RootXML");
      m_GuestExtraInfo = guestExtraInfo;
      m_GuestOptions = guestOptions;
    }

    string ISerializer.Serialize()
    {
      // This call order fixes the element order in the output: GuestOptions comes before
      // KeyPairInfo.
      SerializeGuestOptions();
      SerializeGuestExtraInfo();
      return m_RootXML.SerializeCache();
    }

    private void SerializeGuestExtraInfo()
    {
      // With no key pair, the KeyPairInfo element is left out entirely instead of being written
      // empty.
      if (m_GuestExtraInfo.KeyPairInfo != null)
      {
        var keyPairInfo = m_RootXML.AddCachedElement("KeyPairInfo");
        keyPairInfo.AddCachedValue("KeyName", m_GuestExtraInfo.KeyPairInfo.KeyName);
        keyPairInfo.AddCachedValue("KeyFingerprint", m_GuestExtraInfo.KeyPairInfo.KeyFingerprint);
        keyPairInfo.AddCachedValue("KeyMaterial", m_GuestExtraInfo.KeyPairInfo.KeyMaterial);
      }
    }

    private void SerializeGuestOptions()
    {
      var guestOptions = m_RootXML.AddCachedElement("GuestOptions");
      // GuestOptions always carries exactly one value, GatewayDevice.
      guestOptions.AddCachedValue("GatewayDevice", m_GuestOptions.GatewayDevice);
    }

  }
}
