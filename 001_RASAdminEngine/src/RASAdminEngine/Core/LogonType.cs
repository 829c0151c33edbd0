namespace RASAdminEngine.Core;

/// <summary>
/// Specifies the logon type.
/// </summary>
public enum LogonType : int
{
    PowerShell = 0x2,
    WebConsole = 0x8,
    RestAPI = 0x10,
    // the names the front ends use
    CoreAdmin = PowerShell,
    SDK1027 = WebConsole,
    DISCONNECT = 0x0
}
