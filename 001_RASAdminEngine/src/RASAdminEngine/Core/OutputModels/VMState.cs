/*
 * VM state codes, with the cloning failures at 9 and 17.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum VMState : uint
    {
        Unknown = 0,
        On = 1,
        Off = 2,
        Paused = 3,
        CloningFailed = 9,
        CloningCanceled = 17,
    }
};
