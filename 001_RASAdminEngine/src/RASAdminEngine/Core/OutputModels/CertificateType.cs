/*
 * How a certificate was obtained: self-signed, requested, imported or Let's Encrypt, numbered 0–3.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum CertificateType : uint
    {
        SelfSigned,
        Request,
        Imported,
        LetsEncrypt,
    };
}
