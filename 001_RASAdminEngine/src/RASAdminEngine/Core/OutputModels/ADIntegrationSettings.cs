/*
 * Holds a site's AD integration settings: the enrollment agent and NLA credentials plus a nested
 * CASettings block. Serialize moves the two usernames and two password keys through the XML node
 * in a fixed order, then hands the same node to CASettings. LoadOverriddenSetings delegates only
 * to CASettings. The constructor creates every nested object up front, so neither path meets a
 * null.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using System;
using System.Security;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class ADIntegrationSettings:RASBaseGenericDefaultObj
    {
        [FormatTableView(0, 6)]
        public uint SiteId {
            get { return m_SiteId; }
            set { m_SiteId = value; }

        }
        /// <summary>
        /// The false argument makes use of this property a compiler warning, not an error. Reads
        /// and writes go straight through to CASettings, so the two values can never differ.
        /// </summary>
        [Obsolete("The output CertificateAuthority for the command Get-RASADIntegrationSettings has been superseded by the output 'CASettings.CertificateAuthority'. Please use the 'CASettings.CertificateAuthority' output for compatibility with future versions.", false)]
        public string CertificateAuthority
        {
            get { return CASettings.CertificateAuthority; } 
            internal set {CASettings.CertificateAuthority = value; }
        }

        public string EnrollmentAgentUsername { get; internal set; }
        internal SecurePasswordKey EnrollmentAgentPassword { get; set; }

        public string NLAUsername { get; internal set; }

        internal SecurePasswordKey NLAPassword { get; set; }

        public CASettings CASettings { get; internal set; }

        public ADIntegrationSettings()
        {

            EnrollmentAgentPassword = new SecurePasswordKey();
            NLAPassword = new SecurePasswordKey();
            CASettings = new CASettings();
        }
        internal override uint GetDefaultType()
        {
            return 50;
        }
        internal override string GetObjectTableDesc()
        {
            return "AD Integration Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {

            EnrollmentAgentUsername = RASSerialize.Property(EnrollmentAgentUsername, bLoad,
                 ref parentNode, "EAUser");

            // Each password key is serialized under two element names, one for the value and one
            // for its buffer size.
            EnrollmentAgentPassword.Serialize(bLoad, ref parentNode,
                 "EAPwd", "EAPwdBuffSize");

            NLAUsername = RASSerialize.Property(NLAUsername, bLoad,
                        ref parentNode, "NLAUser");

            NLAPassword.Serialize(bLoad, ref parentNode,
                 "NLAPwd", "NLAPwdBuffSize");

            CASettings.Serialize(bLoad, ref parentNode);
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            CASettings.LoadOverriddenSetings(session);
        }
    }
}
