/*
 * Attribute value kinds: Number 0, String 1, IP 2, Time 3.
 */
namespace RASAdminEngine.Core.OutputModels.MFA {
    public enum RadiusAttrType : uint {
        Number = 0,
        String = 1,
        IP = 2,
        Time = 3
    }
}
