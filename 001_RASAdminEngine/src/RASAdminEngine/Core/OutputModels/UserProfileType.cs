/*
 * User profile technology: Unknown, Others, UPD or FSLogix, numbered 0–3.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum UserProfileType : uint
    {
        Unknown,
        Others,
        UPD,
        FSLogix,
    }
}
