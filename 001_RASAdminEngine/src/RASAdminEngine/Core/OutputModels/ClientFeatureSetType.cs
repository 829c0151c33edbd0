/*
 * Client feature set: standard, advanced, or advanced with fallback, numbered 0–2.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum ClientFeatureSetType : uint
    {
        Standard,
        Advanced,
        AdvancedWithFallback,
    }
}
