/*
 * Models an AVD session host on top of the VM base type. Serialize runs the base VM serialization
 * first, then adds the host name, agent, host pool and workspace elements, and takes Location and
 * ResourceGroup from the first disk entry. Internal helpers present the base IP as dotted text,
 * User as the user-type owner name, and IsHost and IsTemplate as checks on the agent version and
 * template type.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Processes.AVDProc;
using RASSerializeLib.Interfaces;
using System;
using System.Net;
using System.Text;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDHost : VM
    {
        [FormatTableView(4, 24)]
        public string Host { get; internal set; }
        public string AvdAgent { get; internal set; }
        [FormatTableView(5, 8)]
        public string HostPool { get; internal set; }
        public string Workspace { get; internal set; }
        public string Location { get; internal set; }
        public string ResourceGroup { get; internal set; }

        public AVDHost() { }
        internal string IP
        {
            get { return new IPAddress(BitConverter.GetBytes(m_IP)).ToString(); }
            set { m_IP = BitConverter.ToUInt32(IPAddress.Parse(value).GetAddressBytes(), 0); }
        }
        internal string Name { get; set; }
        /// <summary>
        /// Reads and writes the owner name stored under the User assignment type through the base
        /// owner helpers.
        /// </summary>
        internal string User { get { return GetOwnerName(OutputModels.HostAssignmentType.User); } set { SetOwnerName(OutputModels.HostAssignmentType.User, value); } }
        internal string Server { get; set; }
        internal string NativePoolId { get; set; }
        internal VMState State { get; set; }
        /// <summary>
        /// True exactly when an agent version string is present.
        /// </summary>
        internal bool IsHost => !string.IsNullOrEmpty(m_AgentVersion);
        internal bool IsTemplate => m_TemplateType != (uint)TemplateType.TemplateType_None;

        internal override string GetObjectTableDesc()
        {
            return "AVD Host";
        }
        internal override void LoadOverriddenSetings(IRemoteSettings session) { }
        internal override uint GetStatusObjType()
        {
            return (uint)RASServerType.AVDHostPool;
        }
        /// <summary>
        /// Base fields go first, so this method only adds the AVD-specific elements.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            this.Host = RASSerialize.Property(this.Host, bLoad, ref parentNode, "Name");
            AvdAgent = RASSerialize.Property(AvdAgent, bLoad, ref parentNode, "RemoteDesktopServicesInfrastructureAgent", false);
            this.HostPool = RASSerialize.Property(this.HostPool, bLoad, ref parentNode, "HPName", false);
            Workspace = RASSerialize.Property(Workspace, bLoad, ref parentNode, "Workspace", false);

            // Location and ResourceGroup come only from the first disk entry, item_0_S under
            // VDI_DISKS_INFO. If either node is missing the method returns early and both
            // properties keep their earlier values.
            XmlNode diskNode = parentNode.SelectSingleNode("VDI_DISKS_INFO");
            if (diskNode == null)
                return;
            diskNode = diskNode.SelectSingleNode("item_0_S");
            if (diskNode == null)
                return;
            Location = RASSerialize.Property(Location, bLoad, ref diskNode, "DiskLocation");
            ResourceGroup = RASSerialize.Property(ResourceGroup, bLoad, ref diskNode, "DiskResourceGroup");
        }
    }
}
