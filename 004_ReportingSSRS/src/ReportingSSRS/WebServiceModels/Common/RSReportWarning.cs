/*
 * Plain holder for one warning, with every field, severity included, stored as a string.
 */
namespace ReportingSSRS.WebServiceModels.Common
{
    public class RSReportWarning
    {
        public string Code { get; set; }
        public string Severity { get; set; }
        public string ObjectName { get; set; }
        public string ObjectType { get; set; }
        public string Message { get; set; }
    }
}
