/*
 * Immutable description of one deployable report; for example, new ReportStructure("a.rdl", "n",
 * "x", "Broker") gets the ParentFolder "/RASReporting/Broker/x".
 */
using System;

namespace ReportingSSRS
{
    public class ReportStructure
    {
        public ReportStructure(string reportFileName, string reportName, string parentFolder, string farmMode)
        {
            this.ReportFileName = reportFileName;
            this.ReportName = reportName;
            this.ParentFolder = String.Format("/{0}/{1}/{2}", Constants.RAS_REPORTING_FOLDER, farmMode, parentFolder);
        }

        public string ReportFileName { get; }
        public string ReportName { get; }
        public string ParentFolder { get; }
    }
}
