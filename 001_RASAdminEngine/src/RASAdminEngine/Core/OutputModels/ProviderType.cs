/*
 * Authentication provider type, implicitly numbered from None (0) to EmailOTP (11).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum ProviderType : uint
   {
      None,
      Deepnet,
      SafeNet,
      Radius,
      AzureRadius,
      DuoRadius,
      FortiRadius,
      TekRadius,
      GAuthTOTP,
      TOTP,
      MicrosoftTOTP,
      EmailOTP,
   }
}
