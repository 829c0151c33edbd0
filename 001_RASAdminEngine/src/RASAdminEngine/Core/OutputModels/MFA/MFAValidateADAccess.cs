/*
 * Holds a connection broker id read from "ID" and an error message read from "ServerErrMsg", both
 * filled only through Serialize.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class MFAValidateADAccess : RASSerilazableObj
    {
        public uint ConnectionBrokerId { get; internal set; }
        public string ErrorMessage { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "MFA Validate AD Access";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            ConnectionBrokerId = RASSerialize.Property(ConnectionBrokerId, bLoad, ref parentNode, "ID");
            ErrorMessage = RASSerialize.Property(ErrorMessage, bLoad, ref parentNode, "ServerErrMsg");
        }

        /// <summary>
        /// Whole-object exchange with a session throws NotSupportedException, so values come only
        /// through Serialize on a node the caller provides.
        /// </summary>
        internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc, ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, XmlDocument xmlAdminDoc = null, bool hasPerSiteSett = false, bool comingFromNewProc = false)
        {
            throw new NotSupportedException();
        }
    }
}
