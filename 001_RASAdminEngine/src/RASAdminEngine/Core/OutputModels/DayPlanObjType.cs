/*
 * Object type code for day plans; its only member is LogonHours, at 0x62.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum DayPlanObjType : uint
    {
        LogonHours = 0x00000062,
    }
}
