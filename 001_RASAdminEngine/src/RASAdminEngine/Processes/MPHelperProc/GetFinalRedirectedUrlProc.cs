/*
 * Finds where a URL's redirects end. It sends HEAD requests with automatic redirects turned off
 * and follows each Location header itself. BeginProcess loads MaximumRedirectCount into the
 * redirectCount field. GetFinalRedirectedUrl spends one unit of that field per request as it
 * recurses, so the budget covers the whole chain and is reset on each run.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using Newtonsoft.Json;
using RASAdminEngine.Core.OutputModels.MFA;
using System;
using System.Management.Automation;
using System.Net;

namespace RASAdminEngine.Processes.MPHelperProc
{
    public class GetFinalRedirectedUrlProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string URL { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 25)]
        public uint MaximumRedirectCount { get; set; } = 10;
    }

    [SignalRCommand("Get", "FinalRedirectedUrl", typeof(GetFinalRedirectedUrlProc), typeof(GetFinalRedirectedUrlProcModel), new Type[] { typeof(string) }, APIVersion.v5)]
    public class GetFinalRedirectedUrlProc : BaseProcess<GetFinalRedirectedUrlProcModel>
    {
        private uint redirectCount;

        public GetFinalRedirectedUrlProc(IContext context) : base(context)
        {
        }

        private string GetFinalRedirectedUrl(string url)
        {
            // The test runs before the decrement: with a budget of 10, ten requests go out and the
            // eleventh call throws, so at most nine redirects are followed.
            if (redirectCount-- == 0)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_LimitsExceeded, ResourceName.IDS_MAXIMUM_REDIRECTION_COUNT_EXCEEDED);
            }

            Uri uri = new Uri(url);

            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "HEAD";
            request.AllowAutoRedirect = false;

            HttpWebResponse response;

            try
            {

                response = (HttpWebResponse)request.GetResponse();
            }
            catch(WebException we)
            {
                // An error status still carries the server's response in WebException.Response and
                // goes on to the status checks below; a failure with no response at all is
                // rethrown.
                response = (HttpWebResponse)we.Response;
                if (response == null)
                {
                    throw;
                }
            }

            using (response)
            {
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return url;
                }
                else if(response.StatusCode == HttpStatusCode.Found || response.StatusCode == HttpStatusCode.MovedPermanently)
                {
                    var newUrl = response.GetResponseHeader("Location");
                    // A relative Location such as /login is resolved against the current request
                    // URI before the next request.
                    return GetFinalRedirectedUrl(new Uri(uri, newUrl).AbsoluteUri);
                }
                else
                {
                    // Any status other than 200, 301 or 302 ends the chain with the server's
                    // status description.
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidResult
                        , ResourceName.IDS_ERROR_MESSAGE, response.StatusDescription);
                }
            }

        }

        protected override object BeginProcess()
        {
            redirectCount = InputModel.MaximumRedirectCount;
            return GetFinalRedirectedUrl(InputModel.URL);
        }
    }
}
