/*
 * Nested settings for the Kestrel default HTTPS endpoint, running from endpoints to the default
 * certificate entry to its certificate path and password. Each constructor creates the next level,
 * so the chain down to CertificateConfig is never null on a new instance. The URL defaults to port
 * 8087 on all interfaces.
 */
namespace CostInsights.Domain.DTOs.CostInsightsSettings
{
    public class KestrelConfig
    {
        public EndpointsConfig EndPoints { get; set; }

        public KestrelConfig()
        {
            EndPoints = new EndpointsConfig();
        }
    }

    public class EndpointsConfig
    {
        public HttpsDefaultCertConfig HttpsDefaultCert { get; set; }

        public EndpointsConfig()
        {
            HttpsDefaultCert = new HttpsDefaultCertConfig();
        }
    }

    public class HttpsDefaultCertConfig
    {
        public string URL { get; set; } = "https://*:8087";
        public CertificateConfig Certificate { get; set; }

        public HttpsDefaultCertConfig()
        {
            Certificate = new CertificateConfig();
        }
    }

    public class CertificateConfig
    {
        public string Path { get; set; }
        public string Password { get; set; }
    }
}
