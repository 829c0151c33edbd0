/*
 * Builds and applies a set of HTTP response header rules. SecurityHeadersBuilder fills a
 * SecurityHeadersPolicy with header values to set and header names to remove. Build hands back
 * that same policy instance, so builder calls made after Build still change it.
 * SecurityHeadersMiddleware writes every active header into the response and then deletes each
 * inactive one before calling next.
 */
using Microsoft.Extensions.Primitives;
using RASAdminEngine.Core.Exceptions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace WebAdminService.Middleware
{
    public class SecurityHeadersPolicy
    {
        public SecurityHeadersPolicy()
        {
            activeHeaders = new Dictionary<string, string>();
            inactiveHeaders = new HashSet<string>();
        }

        /// <summary>
        /// Header name to value; setting a name again overwrites the earlier value.
        /// </summary>
        private readonly IDictionary<string, string> activeHeaders;

        /// <summary>
        /// Names of headers to delete from the response.
        /// </summary>
        private readonly ISet<string> inactiveHeaders;

        public IDictionary<string, string> ActiveHeaders => activeHeaders;
        public ISet<string> InactiveHeaders => inactiveHeaders;
    }

    public class SecurityHeadersMiddleware
    {
        private readonly SecurityHeadersPolicy policy;
        private readonly Microsoft.AspNetCore.Http.RequestDelegate next;

        public SecurityHeadersMiddleware(Microsoft.AspNetCore.Http.RequestDelegate next, SecurityHeadersPolicy policy)
        {
            this.next = next;
            this.policy = policy;
        }

        public async Task Invoke(Microsoft.AspNetCore.Http.HttpContext context)
        {
            if (context == null)
            {
                throw new RASOperationException(RASAdminEngine.Core.Exceptions.ErrorCode.unknown, RASAdminEngine.Core.ResourceName.WebAdminService);
            }

            var headers = context.Response.Headers;

            // The indexer assignment replaces any value already present rather than appending to
            // it.
            foreach (var headerValuePair in this.policy.ActiveHeaders)
            {
                headers[headerValuePair.Key] = headerValuePair.Value;
            }

            // Removal runs after the additions, so a name in both collections ends up absent.
            foreach (var header in this.policy.InactiveHeaders)
            {
                headers.Remove(header);
            }

            // Later middleware runs after these changes and can still alter the same headers.
            await this.next(context).ConfigureAwait(true);
        }
    }

    public class SecurityHeadersBuilder
    {
        public SecurityHeadersBuilder()
        {
            policy = new SecurityHeadersPolicy();
        }

        private readonly SecurityHeadersPolicy policy;

        public SecurityHeadersPolicy Build()
        {
            return policy;
        }

        /// <summary>
        /// Every step changes the same policy and returns this, so order matters only when two
        /// steps write the same key.
        /// </summary>
        public SecurityHeadersBuilder UseDefaultSecurityHeaders()
        {
            return AddFrameOptionsSameOrigin()
                .AddContentTypeOptionsNoSniff()
                .AddXSSprotectionEnableBlocking()
                .RemoveServerHeader()
                .AddCacheControlHeader();
        }

        private SecurityHeadersBuilder AddCacheControlHeader()
        {
            // TimeSpan.FromDays(7).TotalSeconds is 604800, giving "public,max-age=604800".
            policy.ActiveHeaders["Cache-Control"] = "public," + string.Format(CultureInfo.CurrentCulture, "max-age={0}", TimeSpan.FromDays(7).TotalSeconds);
            return this;
        }

        public SecurityHeadersBuilder AddCustomHeader(string key, string value)
        {
            policy.ActiveHeaders[key] = value;
            return this;
        }

        public SecurityHeadersBuilder RemoveHeader(string header)
        {
            // This only drops a pending value; it does not add the name to InactiveHeaders, so a
            // header set elsewhere stays in the response.
            policy.ActiveHeaders.Remove(header);
            return this;
        }

        public SecurityHeadersBuilder AddFrameOptionsSameOrigin()
        {
            //https://developer.mozilla.org/en-US/docs/Web/HTTP/Headers/X-Frame-Options
            policy.ActiveHeaders["X-Frame-Options"] = "SAMEORIGIN";
            return this;
        }

        public SecurityHeadersBuilder AddXSSprotectionEnable()
        {
            //https://developer.mozilla.org/en-US/docs/Web/HTTP/Headers/X-XSS-Protection

            policy.ActiveHeaders["X-XSS-Protection"] = "1";
            return this;
        }

        public SecurityHeadersBuilder AddXSSprotectionDisable()
        {
            //https://developer.mozilla.org/en-US/docs/Web/HTTP/Headers/X-XSS-Protection

            policy.ActiveHeaders["X-XSS-Protection"] = "0";
            return this;
        }

        public SecurityHeadersBuilder AddXSSprotectionEnableBlocking()
        {
            //https://developer.mozilla.org/en-US/docs/Web/HTTP/Headers/X-XSS-Protection

            policy.ActiveHeaders["X-XSS-Protection"] = "1; mode=block";
            return this;
        }
        public SecurityHeadersBuilder AddXSSprotectionEnableWithReport()
        {
            //https://developer.mozilla.org/en-US/docs/Web/HTTP/Headers/X-XSS-Protection

            policy.ActiveHeaders["X-XSS-Protection"] = "1; report={0}";
            return this;
        }

        public SecurityHeadersBuilder AddContentTypeOptionsNoSniff()
        {
            //https://developer.mozilla.org/en-US/docs/Web/HTTP/Headers/X-Content-Type-Options
            policy.ActiveHeaders["X-Content-Type-Options"] = "nosniff";
            return this;
        }

        public SecurityHeadersBuilder AddStrictTransportSecurityMaxAge()
        {
            //https://developer.mozilla.org/en-US/docs/Web/HTTP/Headers/Strict-Transport-Security

            //Max age is the only required directive
            //Optional directives is includeSubDomains and preload
            policy.ActiveHeaders["Strict-Transport-Security"] = string.Format(CultureInfo.CurrentCulture, "max-age={0}", 31536000);
            return this;
        }

        public SecurityHeadersBuilder RemoveServerHeader()
        {
            //https://developer.mozilla.org/en-US/docs/Web/HTTP/Headers/Server
            policy.InactiveHeaders.Add("Server");
            return this;
        }
    }
}
