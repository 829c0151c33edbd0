namespace RASAdminEngine.Core;

/// <summary>
/// Specifies the logon type.
/// </summary>
public enum LogonType : int
{
    PowerShell = 0x2,
    WebConsole = 0x8,
    RestAPI = 0x10,
    // The web service's names: its SignalR hub is the web console's channel; a context only being cleaned up after a disconnect logs on as none
    SDK1027 = WebConsole, DISCONNECT = 0x0
}
