/*
 * Model of one Active Directory location, holding its distinguished name and name as loaded from
 * XML.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System;
using System.Security;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    internal class ADLocation : RASSerilazableObj
    {
        public string DN { get; internal set; }
        public string Name { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            throw new NotImplementedException();
        }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Only loading is supported: the load branch fills DN from distinguishedName and Name
            // from Name, and a save throws NotImplementedException, so callers must pass bLoad as
            // true.
            if (bLoad)
            {
                DN = RASSerialize.Property(DN, bLoad,
                        ref parentNode, "distinguishedName");

                Name = RASSerialize.Property(Name, bLoad,
                         ref parentNode, "Name");
            }
            else
            {
                //For future ADObject Update scenarios
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Throws on every call, so instances are filled only through Serialize.
        /// </summary>
        internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc,
            ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, XmlDocument xmlAdminDoc = null,
            bool hasPerSiteSett = false, bool comingFromNewProc = false)
        {
            throw new NotImplementedException();
        }
    }
}
