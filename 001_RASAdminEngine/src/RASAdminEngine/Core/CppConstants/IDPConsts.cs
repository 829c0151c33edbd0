/*
 * Entry names and defaults for identity provider settings: sign-on and sign-out URLs, IdP and SP
 * key material, and whether unencrypted assertions are allowed. It also maps service-provider
 * attribute slots to assertion attribute names, each slot with its own enable flag. "IDPs" is the
 * collection key and "IDP" names one entry in it.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class IDPConsts
    {
        public const string P_K_IDP = "IDPs";

        public const string P_K_IDPSETTINGS = "IDP";


        public const string P_E_IDP_ENTITY_ID = "IDPEntityID";

        public const string P_E_IDP_SIGNONURL = "SignOnUrl";
        public const string P_D_IDP_SIGNONURL = "";

        public const string P_E_IDP_SIGNOUTURL = "SignOutUrl";
        public const string P_D_IDP_SIGNOUTURL = "";

        /// <summary>
        /// The stored entry name is "AllowUnEncrpytAssert", spelled exactly like that, and values
        /// are matched by this exact text. Its default is true.
        /// </summary>
        public const string P_E_IDP_ALLOWUNECRYPTASSERT = "AllowUnEncrpytAssert";
        public const bool P_D_IDP_ALLOWUNECRYPTASSERT = true;

        /// <summary>
        /// The IdP public key and the SP public and private keys all default to empty strings.
        /// </summary>
        public const string P_E_IDP_PUBLICKEY = "IDPPublicKey";
        public const string P_D_IDP_PUBLICKEY = "";

        public const string P_E_SP_PUBLICKEY = "SPPublicKey";
        public const string P_D_SP_PUBLICKEY = "";

        public const string P_E_SP_PRIVATEKEY = "SPPrivateKey";
        public const string P_D_SP_PRIVATEKEY = "";

        /// <summary>
        /// Each slot under "Attributes" has a name entry whose default is the attribute it reads.
        /// UPN reads NameID. ImmutableID, SID and sAMAccountName read attributes of the same name.
        /// The SAML custom slot reads Email and the AD custom slot reads Mail.
        /// </summary>
        public const string P_K_IDP_SPATTR = "Attributes";

        public const string P_E_IDP_SPATTR_UPN = "UPN";
        public const string P_D_IDP_SPATTR_UPN = "NameID";

        public const string P_E_IDP_SPATTR_IMMUTABLEID = "ImmutableID";
        public const string P_D_IDP_SPATTR_IMMUTABLEID = "ImmutableID";

        public const string P_E_IDP_SPATTR_SID = "SID";
        public const string P_D_IDP_SPATTR_SID = "SID";

        public const string P_E_IDP_SPATTR_SAMACCNAME = "sAMAccountName";
        public const string P_D_IDP_SPATTR_SAMACCNAME = "sAMAccountName";

        public const string P_E_IDP_SPATTR_SAMLCUSTOM = "SAMLCustom";
        public const string P_D_IDP_SPATTR_SAMLCUSTOM = "Email";

        public const string P_E_IDP_SPATTR_ADCUSTOM = "ADCustom";
        public const string P_D_IDP_SPATTR_ADCUSTOM = "Mail";


        /// <summary>
        /// The enable flags are ints rather than bools. UPN is the only slot that defaults to 1;
        /// the others default to 0.
        /// </summary>
        public const string P_E_IDP_SPATTR_UPNENABLE = "EnableUPN";

        public const int P_D_IDP_SPATTR_UPNENABLE = 1;

        public const string P_E_IDP_SPATTR_IMMUTABLEIDENABLE = "EnableImmutableID";
        public const int P_D_IDP_SPATTR_IMMUTABLEIDENABLE = 0;

        public const string P_E_IDP_SPATTR_SIDENABLE = "EnableSID";
        public const int P_D_IDP_SPATTR_SIDENABLE = 0;

        public const string P_E_IDP_SPATTR_SAMACCNAMEENABLE = "EnableSamAccountName";
        public const int P_D_IDP_SPATTR_SAMACCNAMEENABLE = 0;

        public const string P_E_IDP_SPATTR_SAMLCUSTOMENABLE = "EnableCustom";
        public const int P_D_IDP_SPATTR_SAMLCUSTOMENABLE = 0;

        /// <summary>
        /// Key name for the theme-to-identity-provider association.
        /// </summary>
        public const string P_K_THEMETOIDPROVIDER = "ThemeToIDP";
    }
}
