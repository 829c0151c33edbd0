/*
 * ACME command codes Retry, Renew and Revoke, with values 2 to 4.
 */
namespace RASAdminEngine.Processes.CertificateProc
{
  public enum AcmeCommand : uint
  {
    Retry = 2,
    Renew = 3,
    Revoke = 4,
  }
}
