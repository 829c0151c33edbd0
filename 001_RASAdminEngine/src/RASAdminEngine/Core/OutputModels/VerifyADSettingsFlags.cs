using System;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Bit flags: NONE 0 means no bit is set, and all four members together make 0x0F.
    /// </summary>
    [Flags]
    public enum VerifyADSettingsFlags : uint
    {
        NONE = 0x00000000,
        CA_OK = 0x00000001,  /*certificate authority found in AD*/
        EAUSER_OK = 0x00000002, /*Enforced Authentication User verified*/
        NLAUSER_OK = 0x00000004, /*NLA User verified*/
        AWS_IAM_CREDS_OK = 0x00000008,  /*AWS IAM Credentials verified*/
    };
}
