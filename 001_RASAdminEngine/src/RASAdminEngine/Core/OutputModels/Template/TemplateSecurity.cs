/*
 * Holds a template's security settings: the security type plus flags for secure boot, virtual TPM
 * and integrity monitoring, each mapped to its own XML element.
 */
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Template
{
    public class TemplateSecurity : RASBaseGenericObj
    {
        /// <summary>
        /// The type is kept as its enum name string and parsed on each read, so a null or unknown
        /// name in m_SecurityType makes the getter throw.
        /// </summary>
        public SecurityType SecurityType
        {
            get { return (SecurityType)System.Enum.Parse(typeof(SecurityType), m_SecurityType); }
            internal set { m_SecurityType = value.ToString(); }
        }

        private string m_SecurityType { get; set; }

        public bool EnableSecureBoot { get; internal set; }

        public bool EnableVTPM { get; internal set; }

        public bool IntegrityMonitoring { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "Template Security";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The name string, not the enum, is what goes through the serializer.
            m_SecurityType = RASSerialize.Property(m_SecurityType, bLoad, ref parentNode, "SecurityType");
            EnableSecureBoot = RASSerialize.Property(EnableSecureBoot, bLoad, ref parentNode, "SecureBootEnabled");
            EnableVTPM = RASSerialize.Property(EnableVTPM, bLoad, ref parentNode, "vTPMEnabled");
            IntegrityMonitoring = RASSerialize.Property(IntegrityMonitoring, bLoad, ref parentNode, "IntegrityMonitoring");
        }
    }
}
