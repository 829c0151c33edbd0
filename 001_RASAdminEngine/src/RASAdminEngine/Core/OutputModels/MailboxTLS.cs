/*
 * TLS use for mailbox connections, from No (0) to YesTLS13IfAvailable (4).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum MailboxTLS : uint
    {
        No,
        Yes,
        YesIfAvailable,
        YesTLS12IfAvailable,
        YesTLS13IfAvailable,
    }
}
