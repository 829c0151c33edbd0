/*
 * Key codes for macOS keyboard mapping; SendCtrlKey and SendWinKey repeat SendLeftCtrlKey (1) and
 * SendLeftWinKey (2), so formatting those values may print either name.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions {
    public enum MacOSKeyboardMapping : uint {
        None = 0,
        SendLeftCtrlKey = 1,
        SendCtrlKey = 1,
        SendLeftWinKey = 2,
        SendWinKey = 2,
        SendRightCtrlKey = 3,
        SendRightWinKey = 4,
        SendLeftAltKey = 5,
        SendRightAltKey = 6,
        SendLeftShiftKey = 7,
        SendRightShiftKey =  8
    }
}
