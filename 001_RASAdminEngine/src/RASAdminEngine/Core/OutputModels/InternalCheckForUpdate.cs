/*
 * Holds the display name, version, package URL and message of an update check, filled from or
 * written to XML. Only the XML-element path through Serialize works; the object-level
 * SerializeObject always throws.
 */
using System;
using System.Xml;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
    public abstract class InternalCheckForUpdate : RASSerilazableObj
    {
        internal string m_DisplayName { get; set; }

        internal string m_Version { get; set; }

        internal string m_PackageURL { get; set; }

        internal string m_Message { get; set; }

        internal override string GetObjectTableDesc()
        {
            return "Check Update";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            m_DisplayName = RASSerialize.Property<string>(m_DisplayName, bLoad, ref parentNode, "DisplayName");
            m_Version = RASSerialize.Property<string>(m_Version, bLoad, ref parentNode, "Version");
            // The package URL maps to the XML element "MsiPackageURL", not to a name matching the
            // property.
            m_PackageURL = RASSerialize.Property<string>(m_PackageURL, bLoad, ref parentNode, "MsiPackageURL");
            m_Message = RASSerialize.Property<string>(m_Message, bLoad, ref parentNode, "Message");
        }

        internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc, ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, XmlDocument xmlAdminDoc = null, bool hasPerSiteSett = false, bool comingFromNewProc = false)
        {
            // Callers must use Serialize; this path always throws.
            throw new NotImplementedException($"The CheckForUpdate class is not being serialized.");
        }
    }
}
