/*
 * Guest matching mode; its only member, AnyGuest, is 0.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum VDIMatchingMode : uint
    {
        AnyGuest,
    };
}
