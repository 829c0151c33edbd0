/*
 * Report to publish: its name, target path, overwrite flag and the definition as raw bytes.
 */
namespace ReportingSSRS.WebServiceModels.Deploy
{
    public class RSReportDefinition
    {
        public string ReportName { get; set; }
        public string ReportPath { get; set; }
        public bool Overwrite { get; set; }
        public byte[] Definition { get; set; }
    }
}
