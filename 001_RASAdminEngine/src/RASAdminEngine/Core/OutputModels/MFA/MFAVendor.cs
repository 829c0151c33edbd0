/*
 * Describes an MFA vendor by id and name, with a list of its attribute definitions, each holding
 * an id, a name and a RADIUS attribute type. Both classes only hold values: every table
 * description and serialization member throws NotSupportedException, so they are filled through
 * their setters, not from XML.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class MFAVendor : RASSerilazableObj
    {
        public uint Id { get; internal set; }
        public string Name { get; internal set; }
        public List<MFAVendorAttributes> VendorAttributes { get; internal set; }

        /// <summary>
        /// The attribute list starts empty rather than null.
        /// </summary>
        public MFAVendor()
        {
            VendorAttributes = new List<MFAVendorAttributes>();
        }

        internal override string GetObjectTableDesc()
        {
            throw new NotSupportedException();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Like Serialize and GetObjectTableDesc, this throws NotSupportedException on every call,
        /// so these objects must not be passed to generic serialization code.
        /// </summary>
        internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc, ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, XmlDocument xmlAdminDoc = null, bool hasPerSiteSett = false, bool comingFromNewProc = false)
        {
            throw new NotSupportedException();
        }
    }

    public class MFAVendorAttributes : RASSerilazableObj
    {
        public uint Id { get; internal set; }
        /// <summary>
        /// Name is the only property here with a public setter.
        /// </summary>
        public string Name { get; set; }
        public RadiusAttrType Type { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            throw new NotSupportedException();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            throw new NotSupportedException();
        }

        internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc, ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, XmlDocument xmlAdminDoc = null, bool hasPerSiteSett = false, bool comingFromNewProc = false)
        {
            throw new NotSupportedException();
        }
    }
}
