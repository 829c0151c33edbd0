/*
 * Holds one attribute mapping: an enabled flag, the SAML attribute name and the AD attribute it is
 * taken from. Its own Serialize methods throw. SAMLIDPAttributes reads and writes these properties
 * directly instead.
 */
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class SAMLIDPAttribute : RASSerilazableObj
    {
        public bool Enabled { get; internal set; }
        public string SAMLAttribute { get; internal set; }
        public string ADAttribute { get; internal set; }


        public SAMLIDPAttribute()
        {

        }

        /// <summary>
        /// Used for the fixed slots to preset the AD attribute name; the parameterless form leaves
        /// it null.
        /// </summary>
        public SAMLIDPAttribute(string ADattribute)
        {
            ADAttribute = ADattribute;
        }

        #region internal methods
        internal override string GetObjectTableDesc()
        {
            throw new NotImplementedException();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            throw new NotImplementedException();
        }

        internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc, ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, XmlDocument xmlAdminDoc = null, bool hasPerSiteSett = false, bool comingFromNewProc = false)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
