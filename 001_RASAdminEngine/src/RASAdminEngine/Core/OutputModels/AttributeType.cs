/*
 * Attribute kinds, from UserPrincipalName (0) to Custom (4).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum AttributeType : uint
    {
        UserPrincipalName,
        ImmutableID,
        SID,
        sAMAccountName,
        Custom,
    };
}
