/*
 * A site record mapped to XML, with a public name and licensing flag and internal certificate and
 * key file paths.
 */
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Core;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
    public class Site : RASListObj
    {
        /// <summary>
        /// Backed by the inherited m_Name field, so other code that reads m_Name sees the same
        /// value.
        /// </summary>
        [FormatTableView(2, 18)]
        public string Name
        {
            get => m_Name;
            internal set => m_Name = value;
        }

        [FormatTableView(3, 6)] public bool LicensingSite { get; internal set; }
        public bool EnableHttpHostAttackProtection { get; internal set; }

        internal override uint GetDBTableID()
        {
            // Table id 9. SiteSysInfo returns the same number from GetStatusObjType.
            return 9;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Site";
        }

        /// <summary>
        /// The empty override means no per-session overridden settings are loaded for a site.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name");
            // The licensing flag is persisted under the element name Master.
            LicensingSite = RASSerialize.Property(LicensingSite, bLoad, ref parentNode, "Master");
            // The key file paths are serialized but kept internal, so they round-trip through XML
            // without appearing as public output.
            PublicKeyFile = RASSerialize.Property(PublicKeyFile, bLoad, ref parentNode, "CertificateFile");
            PrivateKeyFile = RASSerialize.Property(PrivateKeyFile, bLoad, ref parentNode, "PrivateKeyFile");
            EnableHttpHostAttackProtection = RASSerialize.Property(EnableHttpHostAttackProtection, bLoad, ref parentNode,
                "HttpAttackProtection");
        }

        internal string PublicKeyFile { get; set; }

        internal string PrivateKeyFile { get; set; }
    }
}
