/*
 * Proxy protocol for client connections, numbered 0–3.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy
{
    public enum ProxyType : uint
    {
        SOCKS4,
        SOCKS4A,
        SOCKS5,
        HTTP1_1
    };
}
