/*
 * Connection quality grade, from None (0) to Excellent (4).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum QualityLevel : uint
    {
        None,
        Poor,
        Fair,
        Good,
        Excellent,
    };
}
