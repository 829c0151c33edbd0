/*
 * Diagnostic states of a provider agent. Declaration order differs from value order: OK is 4 and
 * StartCheckUDP is 20.
 */
namespace RASAdminEngine.Core.OutputModels.AgentDiagnostic
{
    public enum ProviderDiagnosticState : uint
    {
        StartCheck,
        StartCheckUDP = 0x00000014,
        NotVerified = 0x00000001,
        Pending,
        Error,
        NeedsUpdate = 5,    //0x5
        /// <summary>
        /// CheckCredentials, InvalidCredentials and CannotConnectToVDIAgent continue from
        /// NeedsUpdate, so they take 6, 7 and 8.
        /// </summary>
        CheckCredentials,
        InvalidCredentials,
        CannotConnectToVDIAgent,
        UnsupportedVDI = 11,
        VDITypeCheck = 12,  //0xC
        FreeESXLicenseNotSupported = 16,    //0x10
        ManagedESXNotSupported=17,
        InvalidProviderVersion=22,
        SettingsNotApplied=25,
        InvalidVDIType =26,
        UnsupportedOS =27,
        OK = 4,
    };
}
