/*
 * Certificate authority kind: Microsoft AD CS (0) or AWS Private CA (1).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum CAType : uint
    {
        MicrosoftADCS,
        AWSPrivateCA,
    };
}
