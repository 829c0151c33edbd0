/*
 * Defines template version records and their tag set. TemplateVersion maps name, ID, description
 * and template ID to XML. It reports its object type, cast from the RASObject given to its
 * constructor, as the database table ID. VersionTags reads or writes three tag numbers inside a
 * VersionTags child while a per-thread CreateXmlNode flag is set, and maps a version object type
 * to its template RASObject.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Template
{
    public class VersionTags : RASBaseGenericObj
    {
        public uint Tag1 { get; internal set; }
        public uint Tag2 { get; internal set; }
        public uint Tag3 { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "Version Tags";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            XmlNode node = parentNode.SelectSingleNode("VersionTags");

            if (node != null)
            {
                // The named thread data slot holds true only while the three tags are processed
                // and is set back to false afterwards; being per thread, it does not affect other
                // threads.
                Thread.SetData(Thread.GetNamedDataSlot("CreateXmlNode"), true);
                Tag1 = RASSerialize.Property(Tag1, bLoad, ref node, "ProductionTag", false);
                Tag2 = RASSerialize.Property(Tag2, bLoad, ref node, "PreProductionTag", false);
                Tag3 = RASSerialize.Property(Tag3, bLoad, ref node, "CustomTag", false);
                Thread.SetData(Thread.GetNamedDataSlot("CreateXmlNode"), false);
            }
        }

        /// <summary>
        /// AVD and RDS versions map to their own templates; every other value falls back to
        /// VDITemplate.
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

    public class TemplateVersion : RASListObj
    {
        [FormatTableView(3, 18)]
        public string Name { get { return m_Name; } internal set { m_Name = value; } }

        [FormatTableView(4, 18)]
        public uint Id { get; internal set; }

        public uint TemplateId { get; internal set; }

        [FormatTableView(5, 18)]
        public string Description { get; internal set; }

        /// <summary>
        /// Created empty by both constructors and not touched by Serialize here.
        /// </summary>
        public List<uint> TagIds { get; internal set; }

        internal TemplateVersionObjType ObjType { get; set; }

        public TemplateVersion() : base()
        {
            TagIds = new List<uint>();
        }

        public TemplateVersion(RASObject objType) : base()
        {
            // The cast keeps the RASObject's numeric value, and GetDBTableID later returns that
            // number.
            ObjType = (TemplateVersionObjType)objType;
            TagIds = new List<uint>();
        }

        internal override uint GetDBTableID()
        {
            // With the parameterless constructor, ObjType is the enum's zero value, so zero is the
            // ID returned.
            return (uint)ObjType;
        }

        internal override string GetObjectTableDesc()
        {
            return "Template Version";
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "VersionName");
            Id = RASSerialize.Property(Id, bLoad, ref parentNode, "VersionID");
            Description = RASSerialize.Property(Description, bLoad, ref parentNode, "VersionDescription");
            TemplateId = RASSerialize.Property(TemplateId, bLoad, ref parentNode, "VersionTemplateID");
        }
    }
}
