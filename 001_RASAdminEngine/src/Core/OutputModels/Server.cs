/*
 * Models an enrollment server and its status record, each supplying a fixed identifier and a
 * display description through base-class overrides. EnrollmentServer adds a preferred broker ID
 * and serializes it after the base fields into the same XML node.
 */
namespace RASAdminEngine.Core.OutputModels
{
    using System.Xml;
    using RASAdminEngine.Core.Attributes;
    using RASAdminEngine.Core.CodeEmission;
    using RASAdminEngine.Core.Interfaces;

    public class EnrollmentServer : GenericServer
    {
        [FormatTableView(4, 8)]
        [LegacyName("PreferredBrokerId", APIVersion.v4)]
        public uint PreferredConnectionBrokerId { get; set; }

        public EnrollmentServer()
            : base()
        {
        }

        override internal uint GetDBTableID()
        {
            return 80;
        }

        override internal string GetObjectTableDesc()
        {
            return "Enrollment Server";
        }

        override internal void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            // The server name is stored under Name, where Gateway uses Server; the broker ID goes
            // under PrefPAIDOverride.
            this.Server = RASSerialize.Property<string>(this.Server, bLoad, ref parentNode, "Name", true);
            this.PreferredConnectionBrokerId = RASSerialize.Property<uint>(this.PreferredConnectionBrokerId, bLoad, ref parentNode, "PrefPAIDOverride", true);
        }
        
        /// <summary>
        /// Empty, so no inherited defaults replace any value, unlike Gateway.
        /// </summary>
        override internal void LoadOverriddenSetings(IRemoteSettings session)
        {
        }
    }

    public class EnrollmentServerStatus : ServerStatusInfo
    {
        public EnrollmentServerStatus()
            : base()
        {
        }

        override internal uint GetStatusObjType()
        {
            // Fixed status type value, the same for every instance.
            return 46;
        }

        override internal string GetObjectTableDesc()
        {
            return "Enrollment Server Status";
        }

        override internal void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Only the base class's fields are serialized.
            base.Serialize(bLoad, ref parentNode);
        }
    }
}
