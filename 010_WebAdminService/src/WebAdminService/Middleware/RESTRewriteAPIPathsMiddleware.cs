/*
 * Rewrites the incoming request path before the rest of the pipeline sees it. Invoke tries the
 * stages in a fixed order: a fixed prefix table, then a regex table, then delegate tables matched
 * by substring, by prefix and finally the replace table. It stops at the first stage that reports
 * a rewrite. The delegate rewrites also store an APIVersion in context.Items. The request is
 * handed to next whether or not anything changed.
 */
using Microsoft.AspNetCore.Http;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RequestDelegate = Microsoft.AspNetCore.Http.RequestDelegate;

namespace WebAdminService.Middleware
{
    public class RESTRewriteAPIPathsMiddleware
    {
        private readonly RequestDelegate next;
        /// <summary>
        /// Each delegate is invoked with the HttpContext only, and its return value is read as a
        /// bool through its text form.
        /// </summary>
        private readonly Dictionary<string, Delegate> pathsToRewriteUsingContains;
        /// <summary>
        /// DynamicInvokeRewritePaths matches these keys as path prefixes, and the delegate then
        /// checks how the path ends.
        /// </summary>
        private readonly Dictionary<string, Delegate> pathsToRewriteUsingEndsWith;
        private readonly Dictionary<string, Delegate> pathsToRewriteUsingReplace;

        public RESTRewriteAPIPathsMiddleware(RequestDelegate next)
        {
            this.next = next;
            this.pathsToRewriteUsingContains = new Dictionary<string, Delegate>();

            this.pathsToRewriteUsingEndsWith = new Dictionary<string, Delegate>
            {
                { "/api/notifications", new Predicate<HttpContext>((HttpContext x) => RewriteNotificationsPaths(x)) }
            };

            this.pathsToRewriteUsingReplace = new Dictionary<string, Delegate>();
        }

        public async Task Invoke(HttpContext context)
        {
            if (context == null)
            {
                throw new RASOperationException(RASAdminEngine.Core.Exceptions.ErrorCode.unknown, RASAdminEngine.Core.ResourceName.WebAdminService);
            }

            // Captured once; a later stage runs only after every earlier one reported no rewrite,
            // so this still equals the current path.
            string path = context.Request.Path.Value;

            if (!RewriteBasicPaths(context))
            {
                if (!RewriteRegexPaths(context))
                {
                    if (!DynamicInvokeRewritePathsUsingContains(context, path, this.pathsToRewriteUsingContains))
                    {
                        if(!DynamicInvokeRewritePaths(context, path, this.pathsToRewriteUsingEndsWith))
                        {
                            DynamicInvokeRewritePaths(context, path, this.pathsToRewriteUsingReplace);
                        }
                    }
                }
            }

            await this.next(context).ConfigureAwait(true);
        }

        private static bool DynamicInvokeRewritePaths(HttpContext context, string path, Dictionary<string, Delegate> pathsToRewrite)
        {
            // FirstOrDefault on a dictionary yields a default pair whose Value is null when no key
            // matches; otherwise the first matching entry wins.
            var choosenPath = pathsToRewrite
                .FirstOrDefault(x => path.StartsWith(x.Key, System.StringComparison.CurrentCultureIgnoreCase)).Value;

            if (choosenPath == null)
                return false;

            // DynamicInvoke(object?[]) takes all parameters of target parameters.  
            // It assumes that there are no optional parameters.
            var ret = choosenPath.DynamicInvoke(context);

            // Not a true optional boolean check, just an invoke to avoid needed to cast the delegate
            _ = bool.TryParse(ret?.ToString(), out bool rsltReWrt);

            // A delegate that returns true gives "True", which parses; a null or non-boolean
            // result leaves this false and counts as no rewrite.
            return rsltReWrt;
        }

        private static bool DynamicInvokeRewritePathsUsingContains(HttpContext context, string path, Dictionary<string, Delegate> pathsToRewrite)
        {
            // Same as the prefix version, but a key matches anywhere in the path.
            var choosenPath = pathsToRewrite
                .FirstOrDefault(x => path.Contains(x.Key, System.StringComparison.CurrentCultureIgnoreCase)).Value;

            if (choosenPath == null)
                return false;

            // DynamicInvoke(object?[]) takes all parameters of target parameters.  
            // It assumes that there are no optional parameters.
            var ret = choosenPath.DynamicInvoke(context);

            // Not a true optional boolean check, just an invoke to avoid needed to cast the delegate
            _ = bool.TryParse(ret?.ToString(), out bool rsltReWrt);

            return rsltReWrt;
        }

        private static bool RewriteBasicPaths(HttpContext context)
        {
            // Each key is an old route prefix and each value its replacement; the suffix after the
            // key is kept, so "/api/Broker/5" becomes "/api/ConnectionBroker/5".
            var ver2Paths = new Dictionary<string, string>()
            {
                { "/api/VDIPool", "/api/VDI/HostPool" },
                { "/api/Broker", "/api/ConnectionBroker" }
            };

            foreach (var _path in ver2Paths)
            {
                string newPathVal = context.Request.Path.Value;

                // The match is case-insensitive with no segment boundary, so "/api/BrokerList"
                // also matches and becomes "/api/ConnectionBrokerList".
                if (newPathVal.StartsWith(_path.Key, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    context.Request.Path = _path.Value + newPathVal.Substring(_path.Key.Length);
                    return true;
                }
            }

            return false;
        }

        private static bool RewriteRegexPaths(HttpContext context)
        {
            // Keys are patterns and values are replacements; with no entries the loop body never
            // runs and the method returns false.
            var regexPathsVer2 = new Dictionary<string, string>()
            {
                
            };

            foreach (var _regExpPath in regexPathsVer2)
            {
                var reg = new System.Text.RegularExpressions.Regex(_regExpPath.Key, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                var match = reg.Match(context.Request.Path.Value);

                if (match.Success)
                {
                    // Replace rewrites every match of the pattern, not just the first, and is
                    // limited to a quarter-second match timeout.
                    context.Request.Path = System.Text.RegularExpressions.Regex.Replace(context.Request.Path.Value, _regExpPath.Key, _regExpPath.Value,
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase, TimeSpan.FromSeconds(0.25));
                    return true;
                }
            }

            return false;
        }

        private static void RewritePathUsingReplace(HttpContext context, string oldString, string newString, APIVersion apiVersion)
        {
            if (!context.Request.Path.Value.Contains(oldString, StringComparison.CurrentCultureIgnoreCase))
                return;

            context.Request.Path = context.Request.Path.Value.Replace(oldString, newString, StringComparison.CurrentCultureIgnoreCase);
            // Items.Add needs the "APIVersion" key to be absent for this request.
            context.Items.Add("APIVersion", apiVersion);
        }

        private static bool RewritePathUsingEndsWith(HttpContext context, string oldString, string newString, APIVersion apiVersion)
        {
            if (!context.Request.Path.Value.EndsWith(oldString, StringComparison.CurrentCultureIgnoreCase))
                return false;

            // Only the ending is checked, but Replace removes every case-insensitive occurrence,
            // so "/api/notifications/events" becomes "/api/notifications".
            context.Request.Path = context.Request.Path.Value.Replace(oldString, newString, StringComparison.CurrentCultureIgnoreCase);
            context.Items.Add("APIVersion", apiVersion);

            return true;
        }

        /// <summary>
        /// Needs "notifications" somewhere in the path, then strips a trailing "/events" or else a
        /// trailing "/resources". For example, "/api/notifications/resources" becomes
        /// "/api/notifications" and is tagged v2_AlfaBeta. A bare "/api/notifications" returns
        /// false, so Invoke goes on to the replace stage.
        /// </summary>
        private static bool RewriteNotificationsPaths(HttpContext context)
        {
            if (!context.Request.Path.Value.Contains("notifications", StringComparison.CurrentCultureIgnoreCase))
                return false;

            bool rewrite = RewritePathUsingEndsWith(context, "/events", "", APIVersion.v2_AlfaBeta);

            if (!rewrite)
                rewrite = RewritePathUsingEndsWith(context, "/resources", "", APIVersion.v2_AlfaBeta);

            return rewrite;
        }
    }
}
