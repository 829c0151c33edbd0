/*
 * Names and value codes for certificate settings. String constants give setting and key names,
 * most followed by a default, and integer groups list the codes for ACME commands, challenge
 * types, key sizes, certificate types, statuses and usage flags. Several defaults are written as
 * one of those codes rather than a literal, so changing a code also changes the default that uses
 * it. The System import is used only by the UInt32 type of the unknown key-size code.
 */
using System;

namespace RASAdminEngine.Core.CppConstants
{
    public static class CertificateConsts
    {
        public const string P_K_CERTIFICATES = "Certificates";

        public const string P_E_ENCCERTIFICATEID = "EncryptionCertID";
        public const string P_E_CERTIFICATEID = "CertificateID";
        public const int P_D_CERTIFICATEID = 0;

        /// <summary>
        /// ACME command codes run 0 to 4 with no gaps.
        /// </summary>
        public const int P_V_CERT_ACMECOMMAND_CHALLENGELOADED = 0;
        public const int P_V_CERT_ACMECOMMAND_GETTERMS = 1;
        public const int P_V_CERT_ACMECOMMAND_ACTIONRETRY = 2;
        public const int P_V_CERT_ACMECOMMAND_ACTIONRENEW = 3;
        public const int P_V_CERT_ACMECOMMAND_ACTIONREVOKE = 4;

        public const string P_K_ACMECHALLENGES = "AcmeChallenges";

        public const string P_E_PRIVATEKEYFILE_OLD = "PrivateKeyFile";
        public const string P_E_CERTIFICATEFILE_OLD = "CertificateFile";
        public const string P_E_CERTREQUESTFILE_OLD = "CertRequestFile";

        public const string P_E_LETSENCRYPTTERMS = "LETermsAccepted";

        public const bool P_D_LETSENCRYPTTERMS = false;

        public const string P_E_ACMEEXPIRYPERIOD = "AcmeExpiryPeriod";

        /// <summary>
        /// The default of 30 lies inside the 1 to 60 bounds that follow.
        /// </summary>
        public const int P_D_ACMEEXPIRYPERIOD = 30;
        public const int P_V_MIN_ACMEEXPIRYPERIOD = 1;
        public const int P_V_MAX_ACMEEXPIRYPERIOD = 60;

        public const string P_E_ACMESERVERUPDATE = "AcmeServerUpdate";
        public const bool P_D_ACMESERVERUPDATE = false;

        /// <summary>
        /// This expiry period stands alone, with no name string or bounds of its own in this class.
        /// </summary>
        public const int P_D_EXPIRYPERIOD = 90;

        public const string P_E_PRIVATEKEY = "PrivateKey";
        public const string P_D_PRIVATEKEY = "";

        public const string P_E_CERTIFICATE = "Certificate";
        public const string P_D_CERTIFICATE = "";

        /// <summary>
        /// HTTP and TLS-ALPN are ACME challenge types; 0 marks an invalid type and is also the
        /// default.
        /// </summary>
        public const int P_V_ACME_CHALLENGETYPE_INVALID = 0;
        public const int P_V_ACME_CHALLENGETYPE_HTTP = 1;
        public const int P_V_ACME_CHALLENGETYPE_TLSALPN = 2;

        public const string P_E_ACME_CHALLENGETYPE = "AcmeChallengeType";
        public const int P_D_ACME_CHALLENGETYPE = P_V_ACME_CHALLENGETYPE_INVALID;

        public const string P_E_ACME_TOKENCONTENTS = "AcmeTokenContents";
        public const string P_D_ACME_TOKENCONTENTS = "";

        public const string P_K_CERTIFICATESETTINGS = "CertSettings";

        public const string P_E_CERT_KEYSIZE = "CertKeysize";

        /// <summary>
        /// Key-size codes are not in size order: 4096 is 2 and 3072 is 3. Comparing codes
        /// numerically therefore does not order key sizes, so map sizes through these constants.
        /// </summary>
        public const int P_V_CERT_KEYSIZE_1024 = 0;
        public const int P_V_CERT_KEYSIZE_2048 = 1;
        public const int P_V_CERT_KEYSIZE_3072 = 3;
        public const int P_V_CERT_KEYSIZE_4096 = 2;
        /// <summary>
        /// The unknown code is 0xFF (255), typed uint unlike the int codes, and lies outside the 0
        /// to 3 range of real sizes.
        /// </summary>
        public const UInt32 P_V_CERT_KEYSIZE_UNKNOWN = 0xFF;
        public const int P_D_CERT_KEYSIZE = P_V_CERT_KEYSIZE_2048;

        public const string P_E_CERT_NAME = "CertName";
        public const string P_D_CERT_NAME = "";

        public const string P_E_CERT_COUNTRYCODE = "CertCountryCode";
        public const string P_D_CERT_COUNTRYCODE = "";

        public const string P_E_CERT_STATE = "CertState";
        public const string P_D_CERT_STATE = "";

        public const string P_E_CERT_CITY = "CertCity";
        public const string P_D_CERT_CITY = "";

        public const string P_E_CERT_ORGANISATION = "CertOrganisation";
        public const string P_D_CERT_ORGANISATION = "";

        public const string P_E_CERT_ORGUNIT = "CertOrgUnit";
        public const string P_D_CERT_ORGUNIT = "";

        public const string P_E_CERT_EMAIL = "CertEMail";
        public const string P_D_CERT_EMAIL = "";

        public const string P_E_CERT_COMMONNAME = "CertCommonName";
        public const string P_D_CERT_COMMONNAME = "";

        public const string P_E_CERT_FILELOCATION = "CertFileLocation";
        public const string P_D_CERT_FILELOCATION = "";

        public const string P_E_CERT_DESCRIPTION = "CertDescription";
        public const string P_D_CERT_DESCRIPTION = "";

        public const string P_E_CERT_FINGERPRINT = "CertFingerprint";
        public const string P_D_CERT_FINGERPRINT = "";

        public const string P_E_CERT_PUBLICKEY = "CertPublicKey";
        public const string P_D_CERT_PUBLICKEY = "";

        public const string P_E_CERT_PRIVATEKEY = "CertPrivateKey";
        public const string P_D_CERT_PRIVATEKEY = "";

        public const string P_E_CERT_ACMEREVOKEREASON = "CertAcmeRevokeReason";
        public const string P_E_CERT_ACMECHALLENGES = "CertAcmeChallenges";

        public const string P_E_CERT_INTERMEDIATE = "CertIntermediate";
        public const string P_D_CERT_INTERMEDIATE = "";

        /// <summary>
        /// Certificate type codes run 0 to 3; the default is self-signed (0).
        /// </summary>
        public const int P_V_CERT_TYPE_SELFSIGNED = 0;
        public const int P_V_CERT_TYPE_REQUEST = 1;
        public const int P_V_CERT_TYPE_IMPORTED = 2;
        public const int P_V_CERT_TYPE_LETSENCRYPT = 3;

        public const string P_E_CERT_TYPE = "CertType";
        public const int P_D_CERT_TYPE = P_V_CERT_TYPE_SELFSIGNED;

        /// <summary>
        /// Status codes 0 to 4 are general states. Codes 5 to 10 form three pairs, each an
        /// in-progress state and its failed state, for issuing, renewing and revoking.
        /// </summary>
        public const int P_V_CERT_STATUS_VALID = 0;
        public const int P_V_CERT_STATUS_EXPIRING = 1;
        public const int P_V_CERT_STATUS_EXPIRED = 2;
        public const int P_V_CERT_STATUS_INPROGRESS = 3;
        public const int P_V_CERT_STATUS_REVOKED = 4;

        public const int P_V_CERT_STATUS_ISSUING = 5;
        public const int P_V_CERT_STATUS_ISSUINGFAILED = 6;
        public const int P_V_CERT_STATUS_RENEWING = 7;
        public const int P_V_CERT_STATUS_RENEWINGFAILED = 8;
        public const int P_V_CERT_STATUS_REVOKING = 9;
        public const int P_V_CERT_STATUS_REVOKINGFAILED = 10;

        public const string P_E_CERT_STATUS = "CertStatus";
        /// <summary>
        /// New entries default to in progress (3), not valid (0).
        /// </summary>
        public const int P_D_CERT_STATUS = P_V_CERT_STATUS_INPROGRESS;

        /// <summary>
        /// ACME status numbers do not match the certificate status numbers for the same word.
        /// Revoked is 2 here but 4 above, and issuing is 4 here but 5 above, so never cast one set
        /// to the other.
        /// </summary>
        public const int P_V_CERT_ACMESTATUS_NOTAPPLICABLE = 0;
        public const int P_V_CERT_ACMESTATUS_VALID = 1;
        public const int P_V_CERT_ACMESTATUS_REVOKED = 2;
        public const int P_V_CERT_ACMESTATUS_CREATING = 3;
        public const int P_V_CERT_ACMESTATUS_ISSUING = 4;
        public const int P_V_CERT_ACMESTATUS_ISSUINGFAILED = 5;
        public const int P_V_CERT_ACMESTATUS_RENEWING = 6;
        public const int P_V_CERT_ACMESTATUS_RENEWINGFAILED = 7;
        public const int P_V_CERT_ACMESTATUS_REVOKING = 8;
        public const int P_V_CERT_ACMESTATUS_REVOKINGFAILED = 9;

        public const string P_E_CERT_ACMESTATUS = "CertAcmeStatus";

        public const int P_D_CERT_ACMESTATUS = P_V_CERT_ACMESTATUS_NOTAPPLICABLE;

        public const string P_E_CERT_USAGE = "CertUsage";
        /// <summary>
        /// Usage values are single bits (0, 1, 2, 4, 8, 0x10), so they combine with | and are
        /// tested with &amp;; none (0) sets no bit.
        /// </summary>
        public const uint P_V_CERT_USAGE_NONE = 0;
        public const uint P_V_CERT_USAGE_RESERVED = 1;
        public const uint P_V_CERT_USAGE_GW = 2;
        public const uint P_V_CERT_USAGE_HALB = 4;
        public const uint P_V_CERT_USAGE_CBAPI_SERVER = 8;
        public const uint P_V_CERT_USAGE_CBAPI_DATAENC = 0x10;

        /// <summary>
        /// Default usage is 2 | 4 = 6, so for example (6 &amp; P_V_CERT_USAGE_HALB) != 0 is true
        /// while the CBAPI bits test false.
        /// </summary>
        public const uint P_D_CERT_USAGE = P_V_CERT_USAGE_GW | P_V_CERT_USAGE_HALB;
        public const string P_E_CERT_EXPIRE_DATE_SECONDS = "ExpireDateInSec";
        public const int P_D_CERT_EXPIRE_DATE_SECONDS = 0;

        public const string P_E_CERT_EXPIRE_MONTHS = "ExpireMonths";
        /// <summary>
        /// Expiry months are bounded 1 to 120, and the default of 12 lies inside that range.
        /// </summary>
        public const int P_V_MIN_EXPIREMONTHS = 1;
        public const int P_V_MAX_EXPIREMONTHS = 120;
        public const int P_D_CERT_EXPIRE_MONTHS = 12;

        public const string P_E_CERT_ENABLED = "CertEnabled";
        public const bool P_D_CERT_ENABLED = true;

        public const string P_E_CERT_ALTERNATENAME = "CertAlternateName";
        public const string P_D_CERT_ALTERNATENAME = "";

        public const int CERT_MATCHING_USING = 0;
    };

}
