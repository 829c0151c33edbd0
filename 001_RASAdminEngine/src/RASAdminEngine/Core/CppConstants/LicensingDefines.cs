/*
 * Numeric codes, time spans, REST path fragments and JSON field names used by licensing code. Time
 * spans are in seconds unless a name says otherwise, and they build on each other: an hour is
 * 3600, a day is 24 * 3600 = 86,400, and a month is 30 days = 2,592,000. Status-like groups are
 * plain int codes numbered from 0, not enums. Callers compare ints, so a new code must not reuse a
 * number within its group.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class LicensingDefines
    {
        /// <summary>
        /// 32 bytes is a 256-bit AES key. 16 bytes equals the AES block size, which is also the IV
        /// length.
        /// </summary>
        public const int OFFLINE_AES_KEY_LEN = 32;
        public const int OFFLINE_AES_IV_LEN = 16;
        public const int MAX_POSTPAID_PENDING_REPORTS = 2;
        public const string OFFLINE_LICENSE_VERSION = "1";

        /// <summary>
        /// Codes 0..3 select a licensing server target, with 0 for production.
        /// </summary>
        public const int SERVER_PRODUCTION = 0;
        public const int SERVER_INTERNAL_MYELRATIX = 1;
        public const int SERVER_STAGING_MYELRATIX = 2;
        public const int SERVER_MYELRATIX = 3;

        public const int LICENSE_TIMESPAN_HOUR = 3600; //1 hour
        public const int LICENSE_TIMESPAN_DAY = 24 * LICENSE_TIMESPAN_HOUR;
        public const int LICENSE_TIMESPAN_MONTH = 30 * LICENSE_TIMESPAN_DAY;

        public const int LICENSE_TIMESPAN_SIGNATURE_RETRY = 300; //5 minutes
        /// <summary>
        /// This value is counted in days, while the neighbouring spans are in seconds.
        /// </summary>
        public const int LICENSE_TIMESPAN_SIGNATURE_MAXDAYS = 3; //3 days
        public const int LICENSE_SYNC_TIMESPAN_UPPER_LIMIT = LICENSE_TIMESPAN_HOUR; //1 hour
        /// <summary>
        /// Sync spans run from 60 to 3600 seconds. The failure span (300) and the disabled span
        /// (1200) both fall inside that range.
        /// </summary>
        public const int LICENSE_SYNC_TIMESPAN_LOWER_LIMIT = 60; //1 minute
        public const int LICENSE_SYNC_MULTIPLIER = 2;
        public const int LICENSE_SYNC_FAILURE_TIMESPAN = 300; //5 minutes
        public const int LICENSE_SYNC_DISABLED_TIMESPAN = 1200; //20 minutes

        public const int DEFAULT_LICENSE_SIMULATED_USAGE_COUNT = 0; //0 users
        public const int DEFAULT_LICENSE_SIMULATED_USAGE_TIME = 0; //0 = disabled
        /// <summary>
        /// Usage sending runs from 60 seconds to one day (86,400). Simulated usage time runs from
        /// 86,400 to 2,592,000 seconds.
        /// </summary>
        public const int LICENSE_SEND_USAGE_TIMESPAN_UPPER_LIMIT = LICENSE_TIMESPAN_DAY; //1 day
        public const int LICENSE_SEND_USAGE_TIMESPAN_LOWER_LIMIT = 60; //1 minute
        public const int LICENSE_MAX_SIMULATED_USAGE_TIME = LICENSE_TIMESPAN_MONTH; //1 month
        public const int LICENSE_MIN_SIMULATED_USAGE_TIME = LICENSE_TIMESPAN_DAY; //1 day

        /// <summary>
        /// This uses strftime-style specifiers, not .NET custom format strings such as
        /// "yyyy-MM-dd". DateTime.ToString does not expand %Y.
        /// </summary>
        public const string LICENSE_TIME_FORMAT = "%Y-%m-%d %H:%M:%S";
        /// <summary>
        /// The grace period is counted in days (30). LICENSE_TIMESPAN_MONTH gives the same 30 days
        /// in seconds.
        /// </summary>
        public const int LICENSE_GRACE_PERIOD_DAYS = 30;
        public const string LICENSE_END_OF_DAYS = "2099";
        public const int LICENSE_GRACE_TIMESPAN_LOWER_LIMIT = 60; //1 minute

        /// <summary>
        /// License type codes run from 0 to 6.
        /// </summary>
        public const int LICENSE_TYPE_REDACTED = 0;
        public const int LICENSE_TYPE_PERMANENT = 1;
        public const int LICENSE_TYPE_PREPAID = 2;
        public const int LICENSE_TYPE_POSTPAID = 3;
        public const int LICENSE_TYPE_EXT_TRIAL = 4;
        public const int LICENSE_TYPE_LEGACY_TRIAL = 5;
        public const int LICENSE_TYPE_NORMAL_TRIAL = 6;

        /// <summary>
        /// 0 means enabled. Codes 1..6 each name a reason the license is disabled.
        /// </summary>
        public const int LICENSE_ENABLED = 0;
        public const int LICENSE_DISABLED_HEARTBEAT = 1;
        public const int LICENSE_DISABLED_USAGE_REPORT = 2;
        public const int LICENSE_DISABLED_EXCEEDED_USAGE = 3;
        public const int LICENSE_DISABLED_LIC_SERVER_OFFLINE = 4;
        public const int LICENSE_DISABLED_BETA_EXPIRED = 5;
        public const int LICENSE_DISABLED_FAILOVER_ELAPSED = 6;

        /// <summary>
        /// Support types run 0..2 and deployment types 0..1, and 0 is the none/any case in both.
        /// </summary>
        public const int SUPPORT_TYPE_NONE = 0;
        public const int SUPPORT_TYPE_STANDARD = 1;
        public const int SUPPORT_TYPE_PREMIUM = 2;
        public const int DEPLOYMENT_TYPE_ANY = 0;
        public const int DEPLOYMENT_TYPE_AZURE_MARKETPLACE = 1;

        /// <summary>
        /// Conflict codes run from 0 to 6, with 0 meaning invalid.
        /// </summary>
        public const int CONFLICT_CODE_INVALID = 0;
        public const int CONFLICT_CODE_MISMATCH = 1;
        public const int CONFLICT_CODE_NOT_OWNER = 2;
        public const int CONFLICT_CODE_BLACKLISTED = 3;
        public const int CONFLICT_CODE_ALREADY_OCCUPIED = 4;
        public const int CONFLICT_CODE_NOT_ACTIVATED = 5;
        public const int CONFLICT_CODE_EXPIRED = 6;

        /// <summary>
        /// Offline license states run from 0 to 2.
        /// </summary>
        public const int OFFLINE_LIC_INVALID = 0;
        public const int OFFLINE_LIC_REQUEST = 1;
        public const int OFFLINE_LIC_ACTIVATED = 2;

        /// <summary>
        /// These are relative path fragments with no host and no leading slash.
        /// </summary>
        public const string URL_CREATE_ACCOUNT = "ba/create";
        public const string URL_GET_SUPPORTCODE = "profile/support_code";
        public const string URL_GET_COUNTRIES = "sets/COUNTRIES";
        public const string URL_GET_US_STATES = "sets/US_STATES";
        public const string URL_GET_CA_STATES = "sets/CA_STATES";
        public const string URL_GET_DE_STATES = "sets/DE_STATES";
        public const string URL_MYACCOUNT_SIGNIN = "auth";
        public const string URL_FORGOT_PASSWORD = "restore";

        public const string URL_GENERATE_AUTH_TOKEN = "gen_auth_token";
        public const string URL_RAS_AUTHENTICATE = "api/v1/auth";
        public const string URL_GET_SUBSCRIPTIONS = "api/v1/subscriptions";
        public const string URL_ACTIVATE_KEY = "licensing_api/v2/activate";
        public const string URL_DEACTIVATE_KEY = "licensing_api/v2/deactivate";
        public const string URL_SEND_HEARTBEAT = "licensing_api/v2/heartbeat";
        public const string URL_CAN_UPGRADE = "licensing_api/v2/can_upgrade";
        public const string URL_SEND_USAGE = "licensing_api/v2/usage";
        public const string URL_REQUEST_TRIAL = "licensing_api/v2/request_trial";
        public const string URL_PUBLIC_KEY = "licensing_api/v2/public_key";
        public const string URL_MA_ACTIVATE_KEY = "api/managed_apps/activate";
        /// <summary>
        /// These contain printf-style %s placeholders. string.Format does not fill %s, so the
        /// caller must replace it with an ID before the path is used.
        /// </summary>
        public const string URL_MA_UPDATE_HOST = "api/managed_apps/%s/update_host";
        public const string URL_MA_SUBSCRIPTION = "api/managed_apps/%s/signed_subscription";
        public const string URL_MA_SEND_HEARTBEAT = "api/managed_apps/heartbeat";
        public const string URL_MA_SEND_USAGE = "api/usage_reports";
        public const string URL_MA_PUBLIC_KEY = "api/public_keys/licensing";

        /// <summary>
        /// HTTP header name used for authorization.
        /// </summary>
        public const string HEADER_AUTHORIZATION = "Authorization";
        public const string JSON_MY_ACCOUNT_INFO = "myAccountInfo";
        public const string JSON_HOST = "host";
        public const string JSON_FARM = "farm";
        public const string JSON_SUBSCRIPTION = "subscription";
        public const string JSON_SUBSCRIPTIONS = "subscriptions";
        public const string JSON_ACT_SIGNATURE = "actSignature";
        /// <summary>
        /// JSON_SUBSCRIPTION_SIGNATURE and JSON_PAYLOAD_SIGNATURE hold the same text, "signature",
        /// so both address the same field name.
        /// </summary>
        public const string JSON_SUBSCRIPTION_SIGNATURE = "signature";
        public const string JSON_DEPLOYMENT_TYPE = "deployment_type";
        public const string JSON_SUPPORT_CODE = "support_code";
        public const string JSON_SECURE_VALUE = "secure_value";
        public const string JSON_CREATED_AT = "created_at";
        public const string JSON_OFFLINE_ACT = "offline_act";
        public const string JSON_HW_ID = "hw_id";
        public const string JSON_TRIAL_REQUEST_UUID = "trial_request_uuid";
        public const string JSON_UUID = "uuid";
        public const string JSON_ITEMS = "items";
        public const string JSON_EMAIL = "email";
        public const string JSON_CURR_PERIOD_MAX_USAGE = "current_period_max_usage";
        public const string JSON_USAGE = "usage";
        public const string JSON_LIC_KEY = "lic_key";
        public const string JSON_COMMENT = "comment";
        public const string JSON_FORCE = "force";
        public const string JSON_TOKEN = "token";
        public const string JSON_SERVICE = "service";
        public const string JSON_PASSWORD = "password";
        public const string JSON_STARTED_AT = "started_at";
        public const string JSON_ENDED_AT = "ended_at";
        public const string JSON_ENABLED = "enabled";
        public const string JSON_PROMOTED_BACKUP_ID = "promoted_backup_id";
        public const string JSON_PROMOTED_TIME = "promoted_time";
        public const string JSON_ORIGINAL_MASTER_ID = "original_master_id";
        public const string JSON_DEACTIVATION_TIME = "deactivation_time";
        public const string JSON_DISABLED_REASON = "disabled_reason";
        public const string JSON_AZURE_SUBSCRIPTION_UUID = "azure_subscription_uuid";
        public const string JSON_MANAGED_APP_UUID = "managed_app_uuid";
        public const string JSON_TASK_UUID = "task_uuid";
        /// <summary>
        /// The member is named STAGING_TYPE, but its value is "staging".
        /// </summary>
        public const string JSON_STAGING_TYPE = "staging";
        public const string JSON_VERSION = "version";
        public const string JSON_PAYLOAD = "payload";
        public const string JSON_CHECKSUM = "checksum";
        public const string JSON_SECRET = "secret";
        public const string JSON_CERTIFICATES = "certificates";
        public const string JSON_PAYLOAD_SIGNATURE = "signature";
        public const string JSON_SUBSCRIPTION_UUID = "subscription_uuid";
        public const string JSON_TYPE = "type";
        /// <summary>
        /// "activate" and "deactivate" are field values, not field names.
        /// </summary>
        public const string JSON_VALUE_ACTIVATE = "activate";
        public const string JSON_VALUE_DEACTIVATE = "deactivate";
    }
}
