/*
 * A status record for a connection broker that adds nothing to ServerStatusInfo beyond tagging
 * itself with RASObject.ConnectionBroker and its own table description.
 */
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
    [LegacyName("BrokerSysInfo", APIVersion.v4)]
    public class ConnectionBrokerSysInfo : ServerStatusInfo
    {
        public ConnectionBrokerSysInfo() : base()
        {
        }

        internal override uint GetStatusObjType()
        {
            return (uint)RASObject.ConnectionBroker;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Connection Broker Status System Information";
        }
    }
}
