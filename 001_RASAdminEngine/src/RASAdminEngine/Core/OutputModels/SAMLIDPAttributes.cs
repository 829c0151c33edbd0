/*
 * Groups the five attribute mappings a SAML identity provider can send. The constructor presets
 * the AD source attribute for four fixed slots and leaves Custom open. Serialize flattens all five
 * into sibling elements of one node. It stores an Enabled flag and SAML name for each slot, but an
 * AD attribute only for Custom. The four fixed AD names therefore always come from the
 * constructor, and SAMLIDP.UpdateAttribute refuses to change them.
 */
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.Process;
using System;
using System.Dynamic;
using System.Xml;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels
{
    [OutputTable("SAMLIDPAttributes")]
    public class SAMLIDPAttributes : RASSerilazableObj
    {
        public SAMLIDPAttribute UserPrincipalName { get; internal set; }
        public SAMLIDPAttribute ImmutableID { get; internal set; }
        public SAMLIDPAttribute SID { get; internal set; }
        public SAMLIDPAttribute sAMAccountName{ get; internal set; }
        public SAMLIDPAttribute Custom { get; internal set; }

        public SAMLIDPAttributes()
        {
            // These AD names are not persisted, so changing one here changes the behavior of every
            // loaded provider.
            UserPrincipalName = new SAMLIDPAttribute("userPrincipalName");
            ImmutableID = new SAMLIDPAttribute("objectGUID");
            SID = new SAMLIDPAttribute("objectSid");
            sAMAccountName = new SAMLIDPAttribute("sAMAccountName");
            // Custom's AD attribute starts null and is filled from "ADCustom" on load or through
            // UpdateAttribute.
            Custom = new SAMLIDPAttribute();
        }

        internal override string GetObjectTableDesc()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Each slot maps to a pair of elements: an Enable flag and the SAML attribute name. Custom
        /// adds a third element for its AD attribute.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            UserPrincipalName.Enabled = RASSerialize.Property(UserPrincipalName.Enabled, bLoad, ref parentNode, "EnableUPN", true);
            UserPrincipalName.SAMLAttribute = RASSerialize.Property(UserPrincipalName.SAMLAttribute, bLoad, ref parentNode, "UPN", true);
            
            ImmutableID.Enabled = RASSerialize.Property(ImmutableID.Enabled, bLoad, ref parentNode, "EnableImmutableID", true);
            ImmutableID.SAMLAttribute = RASSerialize.Property(ImmutableID.SAMLAttribute, bLoad, ref parentNode, "ImmutableID", true);
            
            SID.Enabled = RASSerialize.Property(SID.Enabled, bLoad, ref parentNode, "EnableSID", true);
            SID.SAMLAttribute = RASSerialize.Property(SID.SAMLAttribute, bLoad, ref parentNode, "SID", true);
            
            sAMAccountName.Enabled = RASSerialize.Property(sAMAccountName.Enabled, bLoad, ref parentNode, "EnableSamAccountName", true);
            sAMAccountName.SAMLAttribute = RASSerialize.Property(sAMAccountName.SAMLAttribute, bLoad, ref parentNode, "sAMAccountName", true);
            
            Custom.Enabled = RASSerialize.Property(Custom.Enabled, bLoad, ref parentNode, "EnableCustom", true);
            Custom.SAMLAttribute = RASSerialize.Property(Custom.SAMLAttribute, bLoad, ref parentNode, "SAMLCustom", true);
            // Custom is the only slot whose ADAttribute is read or written.
            Custom.ADAttribute = RASSerialize.Property(Custom.ADAttribute, bLoad, ref parentNode, "ADCustom", true);
        }

        internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc, ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, XmlDocument xmlAdminDoc = null, bool hasPerSiteSett = false, bool comingFromNewProc = false)
        {
            throw new NotImplementedException();
        }
    }
}
