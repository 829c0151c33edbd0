/*
 * Revocation reasons with fixed codes 0, 1, 4 and 5; the codes in between have no name.
 */
namespace RASAdminEngine.Processes.CertificateProc
{
  public enum AcmeRevokeReason : uint
  {
    Unspecified = 0,
    KeyCompromise = 1,
    Superseded = 4,
    CessationOfOperation = 5,
  }
}
