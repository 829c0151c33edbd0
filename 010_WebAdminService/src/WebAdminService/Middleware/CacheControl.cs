/*
 * Header names and value strings for HTTP caching, content-type sniffing, framing, strict
 * transport security, server and XSS protection headers. Values containing {0} are composite
 * format strings: string.Format(HSTSOptionsConstants.MaxAgeIncludeSubdomains,
 * HSTSOptionsConstants.OneYearInSeconds) gives max-age=31536000; includeSubDomains.
 */
namespace WebAdminService.Middleware;

    // https://developer.mozilla.org/en-US/docs/Web/HTTP/Headers/Cache-Control

    public static class CacheControlConstants
    {
        public const string Header = "Cache-Control";

        /// <summary>
        /// Cache-Control directives; several can be joined with commas in one header value, as that
        /// header's syntax allows.
        /// </summary>
        public const string MustRevalidate = "must-revalidate";
        public const string NoCache = "no-cache";
        public const string NoStore = "no-store";
        public const string NoTransform = "no-transform";
        public const string Public = "public";
        public const string Private = "private";
        public const string ProxyRevalidate = "proxy-revalidate";

        /// <summary>
        /// Seconds go into {0}, e.g. string.Format(MaxAge, 0) yields max-age=0; SMaxage applies to
        /// shared caches only.
        /// </summary>
        public const string MaxAge = "max-age={0}";
        public const string SMaxage = "s-maxage={0}";
    }

    public static class ContentTypeOptionsConstants
    {
        public const string Header = "X-Content-Type-Options";

        public const string NoSniff = "nosniff";
    }

    public static class FrameOptionsConstants
    {
        // https://developer.mozilla.org/en-US/docs/Web/HTTP/Headers/X-Frame-Options

        public const string Header = "X-Frame-Options";

        public const string Deny = "DENY";
        public const string SameOrigin = "SAMEORIGIN";
        /// <summary>
        /// The {0} placeholder takes the allowed origin.
        /// </summary>
        public const string AllowFrom = "ALLOW-FROM {0}"; // deprecated as of Chrome 62 / 49
    }

    public static class HSTSOptionsConstants
    {
        // https://developer.mozilla.org/en-US/docs/Web/HTTP/Headers/Strict-Transport-Security

        public const Int32 OneYearInSeconds = 31536000; // 60*60*24*365

        public const string Header = "Strict-Transport-Security";

        /// <summary>
        /// All three forms put OneYearInSeconds or another second count in {0}; 60*60*24*365 =
        /// 31536000, a 365-day year without leap days.
        /// </summary>
        public const string MaxAge = "max-age={0}"; // 31536000 secs = 1year
        public const string MaxAgeIncludeSubdomains = "max-age={0}; includeSubDomains"; // 31536000 secs = 1year
        public const string MaxAgePreload = "max-age={0}; preload"; // 31536000 secs = 1year
        // must also submit this domain to https://hstspreload.appspot.com
    }

    public static class ServerOptionsConstants
    {
        // https://developer.mozilla.org/en-US/docs/Web/HTTP/Headers/Server

        public const string Header = "Server";
    }

    public static class XssProtectionConstnants
    {
        // https://developer.mozilla.org/en-US/docs/Web/HTTP/Headers/X-XSS-Protection

        public const string Header = "X-XSS-Protection";

        /// <summary>
        /// 0 turns the filter off, 1 turns it on, and mode=block asks the browser to stop rendering
        /// instead of sanitising the page.
        /// </summary>
        public const string Disable = "0";
        public const string Enable = "1";
        public const string EnableBlocking = "1; mode=block";
        /// <summary>
        /// {0} takes the report URI.
        /// </summary>
        public const string EnableWithReport = "1; report={0}";
    }
