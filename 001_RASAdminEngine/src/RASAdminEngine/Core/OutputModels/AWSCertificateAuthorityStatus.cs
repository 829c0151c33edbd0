/*
 * Status of an AWS private certificate authority, implicitly numbered from Unknown (0) to
 * NetworkError (10).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum AWSCertificateAuthorityStatus : uint
    {
        Unknown,
        NotFound,
        NotSet,
        Creating,
        PendingCertificate,
        Active,
        Deleted,
        Disabled,
        Expired,
        Failed,
        NetworkError
    };
}
