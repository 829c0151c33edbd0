namespace RASAdminEngine.Core.OutputModels.MFA {
    /// <summary>
    /// SiteFarmName is 0 and is what an unset field reads as.
    /// </summary>
    public enum AuthenticatorAccountName : uint {
        SiteFarmName = 0,
        ThemeName = 1,
        TOTPDisplayName = 2, //The user will select this type as an option While Enrolling with Microsoft Authenticator app.
    };
}
