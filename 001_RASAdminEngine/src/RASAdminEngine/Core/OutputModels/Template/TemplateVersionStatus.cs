/*
 * Carries the status of one template version: Id, agent version, parent ID, status, template ID
 * and version type, each read from or written to its own XML element. The server type given to the
 * constructor is what GetStatusObjType reports.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Template
{
    public class TemplateVersionStatus : RASBaseGenericObj
    {
        [FormatTableView(0, 6)]
        public uint Id { get; internal set; }

        public string AgentVersion { get; internal set; }

        public uint ParentID { get; internal set; }

        [FormatTableView(2, 24)]
        public TemplateVersionStatusType Status { get; internal set; }

        [FormatTableView(1, 6)]
        public uint TemplateID { get; internal set; }

        public uint VersionType { get; internal set; }

        // Used during SerializeXML only, not part of the object
        internal RASServerType ObjType { get; set; }

        // Only for Shell
        public TemplateVersionStatus() : base() { }

        public TemplateVersionStatus(RASServerType objType) : base()
        {
            // The parameterless constructor leaves ObjType at its zero value, and that is what
            // GetStatusObjType then returns.
            ObjType = objType;
        }

        internal override string GetObjectTableDesc()
        {
            return "Template Version Status Information";
        }

        internal override uint GetStatusObjType()
        {
            return (uint)ObjType;
        }

        /// <summary>
        /// The empty body means no overridden settings are loaded for this status.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            AgentVersion = RASSerialize.Property(AgentVersion, bLoad, ref parentNode, "TemplateVersionAgentVersion");
            Id = RASSerialize.Property(Id, bLoad, ref parentNode, "TemplateVersionID");
            ParentID = RASSerialize.Property(ParentID, bLoad, ref parentNode, "TemplateVersionParentID");
            Status = RASSerialize.Property(Status, bLoad, ref parentNode, "TemplateVersionStatus");
            TemplateID = RASSerialize.Property(TemplateID, bLoad, ref parentNode, "TemplateVersionTemplateID");
            // VersionType stays a plain uint taken from TemplateVersionTypeInt.
            VersionType = RASSerialize.Property(VersionType, bLoad, ref parentNode, "TemplateVersionTypeInt");
        }

        /// <summary>
        /// Same mapping as VersionTags.GetTemplateObjType: AVD and RDS versions go to their
        /// templates, and anything else goes to VDITemplate.
        /// </summary>
        internal static RASObject GetTemplateObjType(TemplateVersionObjType objType)
        {
            switch (objType)
            {
                case TemplateVersionObjType.AVDTemplateVersion:
                    return RASObject.AVDTemplate;
                case TemplateVersionObjType.RDSTemplateVersion:
                    return RASObject.RDSTemplate;
            }
            return RASObject.VDITemplate;
        }
    }
}
