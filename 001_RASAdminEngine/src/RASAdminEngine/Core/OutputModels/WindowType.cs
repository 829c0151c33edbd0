/*
 * Window state: normal (0), maximized (1) or minimized (2).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum WindowType : uint
    {
        Normal = 0,
        Maximized = 1,
        Minimized = 2,
    }
}
