/*
 * Defines request objects for support reports: by email, by sending a report, and by saving a zip
 * archive. Each carries only a report Id or an archive path plus a table description. None of
 * these types supports XML serialization: both Serialize and SerializeObject throw
 * NotImplementedException with a message naming the class.
 */
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    [RASGenerate]
    public abstract class SupportRequest : RASSerilazableObj
    {
        public string ReportId { get; internal set; }

        /// <summary>
        /// Abstract, so only the subclasses below are created. Each supplies its own
        /// GetObjectTableDesc.
        /// </summary>
        public SupportRequest(string reportId)
        {
            ReportId = reportId;
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            throw new NotImplementedException($"The SupportRequest class is not being serialized.");
        }

        internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc, ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, XmlDocument xmlAdminDoc = null, bool hasPerSiteSett = false, bool comingFromNewProc = false)
        {
            throw new NotImplementedException($"The SupportRequest class is not being serialized.");
        }
    }
    [OutputTable("RASSupportRequestEmail")]
    public class EmailSupportRequest : SupportRequest
    {
        public EmailSupportRequest(string reportId) : base(reportId)
        {
        }

        /// <summary>
        /// Uses string.Empty rather than null as the report Id when none is given.
        /// </summary>
        public EmailSupportRequest() : base(string.Empty)
        {
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Support Request by Email";
        }
    }
    [OutputTable("RASSupportRequestRESTAPI")]
    public class SendSupportReport : SupportRequest
    {
        public SendSupportReport(string reportId) : base(reportId)
        {
        }

        /// <summary>
        /// Same pattern as EmailSupportRequest: an empty report Id by default.
        /// </summary>
        public SendSupportReport() : base(string.Empty)
        {
        }

        internal override string GetObjectTableDesc()
        {
            return "Sending of RAS Support report";
        }
    }
    /// <summary>
    /// Derives directly from RASSerilazableObj, not SupportRequest. It therefore has no ReportId
    /// and repeats the throwing serialization overrides itself.
    /// </summary>
    [OutputTable("RASSupportRequestSaveZip")]
    public class SaveZipSupportRequest : RASSerilazableObj
    {
        /// <summary>
        /// LegacyName attaches the name "ZipPath" with APIVersion.v4 to this property.
        /// </summary>
        [RASAdminEngine.Core.CodeEmission.LegacyName("ZipPath", RASAdminEngine.Core.Interfaces.APIVersion.v4)]
        public string ArchivePath { get; internal set; }

        public SaveZipSupportRequest(string archivePath) : base()
        {
            ArchivePath = archivePath;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Support Request Save Zip";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            throw new NotImplementedException($"The SaveZipSupportRequest class is not being serialized.");
        }

        internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc, ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, XmlDocument xmlAdminDoc = null, bool hasPerSiteSett = false, bool comingFromNewProc = false)
        {
            throw new NotImplementedException($"The SaveZipSupportRequest class is not being serialized.");
        }
    }
}
