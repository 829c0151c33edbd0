namespace RASAdminEngine.Core.OutputModels.Provider {
    /// <summary>
    /// AD types recognized by Ras
    /// </summary>
    public enum ADType : uint {
        ActiveDirectoryDomainServicesObjectGuid = 1, //Active Directory Domain Services
        MicrosoftEntraDomainServices = 2, //Microsoft Entra Domain Services
        ActiveDirectoryDomainServicesObjectGuidString = 3, //Active Directory Domain Services ObjectGuid String (used in Azure AD to create a new domain)

        /// <summary>
        /// These are aliases: 1 and 2 each carry two names, so ToString on them may return either
        /// name.
        /// </summary>
        WindowsServerADDS = 1,
        AzureADDS = 2
    }
}
