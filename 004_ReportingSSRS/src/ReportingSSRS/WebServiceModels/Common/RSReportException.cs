/*
 * Exception that carries an HTTP status and a string error code alongside its message; both stay
 * at their defaults unless a caller sets them.
 */
using System;
using System.Net;

namespace ReportingSSRS.WebServiceModels.Common
{
    [Serializable]
    public class RSReportException : Exception
    {
        public RSReportException()
        {

        }

        public RSReportException(string msg) : base(msg)
        {

        }

        public HttpStatusCode HttpStatus { get; set; }
        public string ErrorCode { get; set; }
    }
}
