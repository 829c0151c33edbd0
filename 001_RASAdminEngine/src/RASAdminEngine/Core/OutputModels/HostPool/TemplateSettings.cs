/*
 * Keeps the template, version and tag IDs used by a host pool and moves them to and from XML. The
 * attribute names depend on the template object type given at construction. UpdateSettings applies
 * values passed in by the caller. A nonzero template ID is checked against the stored templates
 * through ValidateTemplate, which also records the provider type, while zero clears all three IDs.
 * Version and tag exclude each other: setting one zeroes the other.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Process;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.HostPool
{
    public class TemplateSettings : RASBaseGenericObj
    {
        private const string _TemplateIDAttrib = "TemplateID";
        private const string _RDSTemplateIDAttrib = "RasTemplateID";
        private const string _TemplateVersionIDAttrib = "TemplateVersionID";
        private const string _RDSTemplateVersionIDAttrib = "RasTemplateVersionID";
        private const string _TemplateTagIDAttrib = "TemplateTagID";
        private const string _RDSTemplateTagIDAttrib = "RasTemplateTagID";

        /// <summary>
        /// Fixed at construction. It selects the attribute names in Serialize and whether the VDI
        /// handling of a zero ID applies.
        /// </summary>
        private TemplateObjType m_ObjType { get; set; }


        //
        // [Display name]Image [Datatype string]int [Category]General [Description]The id of the template object.
        //
        [FormatTableView(4, 10)]
        public uint TemplateId { get; internal set; }


        //
        // [Display name]Image Version [Datatype string]int  [Category]General [Description]The version id of the template.
        //
        [FormatTableView(5, 8)]
        public uint TemplateVersionId { get; internal set; } = 0;


        //
        // [Display name]Image Tag [Datatype string]int  [Category]General [Description]The tag id of the template.
        //
        [FormatTableView(6, 8)]
        public uint TemplateTagId { get; internal set; } = 0;


        /// <summary>
        /// Stays None until ValidateTemplate runs for a nonzero template ID.
        /// </summary>
        internal ProviderMajorType m_ProviderType { get; private set; } = ProviderMajorType.None;

        public TemplateSettings(TemplateObjType objType)
        {
            m_ObjType = objType;
        }

        internal override string GetObjectTableDesc()
        {
            return "Host Pool Template Settings";
        }

        public void CopyFrom(TemplateSettings other)
        {
            if (other == null)
                return;
            // Only the three IDs are copied. This instance keeps its own object type and provider
            // type.
            TemplateId = other.TemplateId;
            TemplateVersionId = other.TemplateVersionId;
            TemplateTagId = other.TemplateTagId;
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // RDS templates use the Ras-prefixed attribute names, and every other type uses the
            // plain names.
            if (m_ObjType == TemplateObjType.RDSTemplate) // RASAdmin support RDS template currently
            {
                TemplateId = RASSerialize.Property(TemplateId,
                bLoad,
                ref parentNode,
                _RDSTemplateIDAttrib);

                TemplateVersionId = RASSerialize.Property(TemplateVersionId,
                bLoad,
                ref parentNode,
                _RDSTemplateVersionIDAttrib);

                TemplateTagId = RASSerialize.Property(TemplateTagId,
                bLoad,
                ref parentNode,
                _RDSTemplateTagIDAttrib);
            }
            else
            {
                // For VDI templates, an unset ID of 0 is written as unchecked((uint)-1), which is
                // 4294967295. The load branch below maps that value back to 0, so after a load 0
                // means no template.
                if (!bLoad && (m_ObjType == TemplateObjType.VDITemplate) && (TemplateId == 0))
                    TemplateId = unchecked((uint)-1);

                TemplateId = RASSerialize.Property(TemplateId,
                bLoad,
                ref parentNode,
                _TemplateIDAttrib);

                TemplateVersionId = RASSerialize.Property(TemplateVersionId,
                bLoad,
                ref parentNode,
                _TemplateVersionIDAttrib);

                TemplateTagId = RASSerialize.Property(TemplateTagId,
                bLoad,
                ref parentNode,
                _TemplateTagIDAttrib);

                if (bLoad && (m_ObjType == TemplateObjType.VDITemplate) && (TemplateId == unchecked((uint)-1)))
                    TemplateId = 0;
            }
        }

        private void ValidateTemplate(TemplateObjType objType, uint templateId, IRemoteSettings session)
        {
            ListsProcessHelper processServices = new ListsProcessHelper(session);

            // Looks up the template by object type and ID through ListsProcessHelper on the given
            // session.
            Template.Template template = (Template.Template)processServices.GetListObjByID(
                (RASObject)objType,
                templateId,
                false);

            //
            // Database management sometime changes the id of the template in the database.
            // In this case we want to work with the updated template id, not the id which
            // was given in by the caller.
            //
            TemplateId = template.Id;

            m_ProviderType = template.ProviderType;
        }

        internal void UpdateSettings(TemplateObjType objType, uint? templateId, uint? versionId, uint? tagId, IRemoteSettings session)
        {
            // A null templateId keeps the current template. Zero clears the template along with
            // its version and tag. Any other value is validated, and TemplateId may be replaced by
            // the stored template's ID.
            if (templateId != null)
            {
                if (templateId != 0)
                {
                    //
                    // Check existence and get provider major type for validation purpose.
                    //
                    ValidateTemplate(objType, templateId.Value, session);
                }
                else
                {
                    TemplateId = 0;
                    TemplateVersionId = 0;
                    TemplateTagId = 0;
                }
            }

            // Version wins over tag when both are given, and each clears the other. With neither
            // given, the current version and tag stay. Example: TemplateId 12, versionId 3 and
            // tagId 7 give version 3 and tag 0.
            if (TemplateId != 0)
            {
                if (versionId != null)
                {
                    TemplateVersionId = versionId.Value;
                    TemplateTagId = 0;
                }
                else if (tagId != null)
                {
                    TemplateVersionId = 0;
                    TemplateTagId = tagId.Value;
                }
            }
        }
    }
}
