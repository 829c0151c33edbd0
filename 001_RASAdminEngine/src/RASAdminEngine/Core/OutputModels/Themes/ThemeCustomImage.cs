/*
 * Describes one custom image stored with a theme: its identity, site, format, checksum, size and
 * usage values, plus audit fields. Serialize moves every one of these to or from a single XML
 * node, so the element names used there define the stored format.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Themes
{
    public class ThemeCustomImage : RASBaseObj
    {
        [FormatTableView(1, 6)]
        public uint Id
        {
            get { return m_Id; }
            internal set { m_Id = value; }
        }
        [FormatTableView(2, 18)]
        public string Name
        {
            get { return m_Name; }
            internal set { m_Name = value; }
        }
        [FormatTableView(0, 6)]
        public uint SiteId
        {
            get { return m_SiteId; }
            internal set { m_SiteId = value; }
        }
        [FormatTableView(3, 12)]
        public ImageFormatType Format { get; set; }
        /// <summary>
        /// These are internal, so only the four attributed properties are visible outside the
        /// assembly. They still round-trip through Serialize like the public ones.
        /// </summary>
        internal string m_MD5 { get; set; }
        internal uint m_Size { get; set; }
        internal uint m_Usage { get; set; }

        internal override string GetObjectTableDesc()
        {
            return "RAS Theme Custom Image";
        }

        /// <summary>
        /// This override is empty, so loading a custom image reads nothing extra from the session.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Id = RASSerialize.Property(Id, bLoad, ref parentNode, "ID");
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name");
            SiteId = RASSerialize.Property(SiteId, bLoad, ref parentNode, "SiteID");
            Format = RASSerialize.Property(Format, bLoad, ref parentNode, "Format");
            m_MD5 = RASSerialize.Property(m_MD5, bLoad, ref parentNode, "MD5");
            m_Size = RASSerialize.Property(m_Size, bLoad, ref parentNode, "Size");
            m_Usage = RASSerialize.Property(m_Usage, bLoad, ref parentNode, "Usage");
            // The four audit fields are not declared in this class; they come from RASBaseObj.
            // They are filled or written in the same pass as the image fields above.
            m_AdminCreate = RASSerialize.Property(m_AdminCreate, bLoad, ref parentNode, "AdminCreate");
            m_AdminLastMod = RASSerialize.Property(m_AdminLastMod, bLoad, ref parentNode, "AdminLastMod");
            m_TimeCreate = RASSerialize.Property(m_TimeCreate, bLoad, ref parentNode, "TimeCreate");
            m_TimeLastMod = RASSerialize.Property(m_TimeLastMod, bLoad, ref parentNode, "TimeLastMod");
        }
    }
}
