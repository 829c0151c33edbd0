/*
 * Extends host system information for VDI hosts: both constructors set ServerType to VDIHost, the
 * parameterless one with a new VDIRDPSession. It adds the device owner view, and it reads the ID
 * node after the base fields.
 */
using System;
using RASAdminEngine.Core.OutputModels.Host;
using RASSerializeLib.Interfaces;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Status;

namespace RASAdminEngine.Core.OutputModels // Leave on that level - Inherits from Host session
{
    public class VDIHostSysInfo : HostSysInfo
    {
        [FormatTableView(7, 18)]
        public String Device
        {
            get => GetOwnerName(HostAssignmentType.Device);
            internal set => SetOwnerName(HostAssignmentType.Device, value);
        }

        /// <summary>
        /// Subclasses pass in their own session type here, which they later cast back from
        /// m_Session.
        /// </summary>
        public VDIHostSysInfo(VDIRDPSession session) : base(session)
        {
            ServerType = RASServerType.VDIHost;
        }

        public VDIHostSysInfo() : base(new VDIRDPSession())
        {
            ServerType = RASServerType.VDIHost;
        }

        internal override uint GetStatusObjType()
        {
            return 2013u;
        }

        internal override string GetObjectTableDesc()
        {
            return "VDI Host System Information";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            // Passes true as the load flag, so "ID" is read from the node into m_IdStr on every
            // call, whatever bLoad is.
            m_IdStr = RASSerialize.Property<string>(m_IdStr, true, ref parentNode, "ID");
        }
    }
}
