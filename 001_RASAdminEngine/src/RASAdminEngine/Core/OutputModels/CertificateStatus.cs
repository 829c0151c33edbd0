/*
 * Lifecycle states of a certificate, numbered 0 to 10. Issuing, renewing and revoking each pair
 * with a failed state one higher.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum CertificateStatus : uint
    {
        Valid = 0,
        Expiring = 1,
        Expired = 2,
        InProgress = 3,
        Revoked = 4,
        Issuing = 5,
        IssuingFailed = 6,
        Renewing = 7,
        RenewingFailed = 8,
        Revoking = 9,
        RevokingFailed = 10
    }
}
