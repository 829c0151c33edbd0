/*
 * Exclusion state of a session: unset (0), valid (1) or invalid (2).
 */
namespace RASAdminEngine.Core.OutputModels
{
    internal enum SessionExcludeState : uint
    {
        Unset   = 0,
        Valid   = 0x01,
        Invalid = 0x02,
    };
}
