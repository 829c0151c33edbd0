/*
 * Virtual machine record on top of BaseVM. It stores IPs as 32-bit numbers and handles owner names
 * according to the assignment type. Serialize reads the core fields from XML unconditionally, and
 * the optional cloud fields and Session child follow bLoad. Owner lookup goes through GetOwnerName
 * and SetOwnerName, which give the VDI session's user or device first and otherwise use
 * m_OwnerName only when the stored assignment type matches. CopyFrom copies another VM's fields,
 * and CheckIfSettingsChangeAllowed blocks changes to template-based VMs.
 */
using RASAdminEngine.Core.Exceptions;
using System;
using System.Net;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.OutputModels.Host;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
    public class VM : BaseVM
    {
        public string User
        {
            // An owner reads as empty unless the VM is assigned by user or the VDI session names a
            // user.
            get { return GetOwnerName(HostAssignmentType.User); }
            internal set { SetOwnerName(HostAssignmentType.User, value); }
        }

        public string Server { get; internal set; }

        public VMState State
        {
            get { return m_State; }
            internal set { m_State = value; }
        }

        public string NativePoolId { get; internal set; }

        public bool IsHost
        {
            get { return m_IsHost; }
        }

        public bool IsTemplate
        {
            get { return m_IsTemplate; }
        }

        public string IP
        {
            get { return new IPAddress(BitConverter.GetBytes(m_IP)).ToString(); }
            // IPAddress.Parse throws on null or unparsable text.
            internal set { m_IP = BitConverter.ToUInt32(IPAddress.Parse(value).GetAddressBytes(), 0); }
        }

        internal string m_OSVersion { get; set; }

        internal OSType m_OSType { get; set; }

        internal uint m_RDPPort { get; set; }

        internal uint m_IP { get; set; }

        internal uint m_AgentIP { get; set; }

        internal string AgentIP
        {
            get { return new IPAddress(BitConverter.GetBytes(m_AgentIP)).ToString(); }
            set { m_AgentIP = BitConverter.ToUInt32(IPAddress.Parse(value).GetAddressBytes(), 0); }
        }

        internal bool m_ClientOS { get; set; }

        internal HostAssignmentType m_HostAssignmentType { get; set; }

        internal string m_OwnerName { get; set; }

        internal DiskCostOptimizationState m_DiskOptimizationState { get; set; }

        internal VDIHostSession m_VDIHostSession { get; set; }

        internal string m_ResourceGroup { get; set; }

        internal string m_Location { get; set; }

        internal string m_VMSize { get; set; }

        internal AzureDiskType m_OSDiskType { get; set; }

        internal SecurityType m_SecurityType
        {
            // Empty text gives the enum default, and an unknown name makes Enum.Parse throw. The
            // value lives as a string in m_SecurityTypeStr.
            get { return string.IsNullOrEmpty(m_SecurityTypeStr) ? default(SecurityType) : (SecurityType)Enum.Parse(typeof(SecurityType), m_SecurityTypeStr); }
            set { m_SecurityTypeStr = value.ToString(); }
        }

        internal string m_SecurityTypeStr { get; set; }

        protected HostAssignmentType? GetAssignmentType()
        {
            // NotAssigned maps to null.
            return ((m_HostAssignmentType == HostAssignmentType.NotAssigned) ? null : (HostAssignmentType?)m_HostAssignmentType);
        }

        protected HostAssignmentType SetAssignmentType(HostAssignmentType? assignmentType)
        {
            // Null maps back to NotAssigned. The result is returned, not stored.
            return (assignmentType == null) ? HostAssignmentType.NotAssigned : assignmentType.Value;
        }

        protected string GetOwnerName(HostAssignmentType getType)
        {
            //if vdi session is specified then get owner from there
            if (!string.IsNullOrEmpty(m_VDIHostSession.Device) && getType == HostAssignmentType.Device)
                return m_VDIHostSession.Device;

            // User owner from the VDI session wins when requested.
            if (!string.IsNullOrEmpty(m_VDIHostSession.User) && getType == HostAssignmentType.User)
                return m_VDIHostSession.User;

            // if the requested owner type is current setted owner type then get owner
            if (IsDevice(getType)
                || IsUser(getType))
                return m_OwnerName;

            // otherwise return nothing
            return string.Empty;
        }

        protected void SetOwnerName(HostAssignmentType setType, string value)
        {
            // only if the set user is same as host prop's or device is same as host prop's then set owner
            if (IsDevice(setType)
                || IsUser(setType))
                m_OwnerName = value;
        }

        private bool IsDevice(HostAssignmentType type)
        {
            // Matches only when the requested type and the stored assignment type are both Device.
            return type == HostAssignmentType.Device && m_HostAssignmentType == HostAssignmentType.Device;
        }

        private bool IsUser(HostAssignmentType type)
        {
            return type == HostAssignmentType.User && m_HostAssignmentType == HostAssignmentType.User;
        }

        public VM()
        {
            m_VDIHostSession = new VDIHostSession();
        }

        internal void CopyFrom(VM otherVM)
        {
            if (otherVM == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            base.CopyFrom(otherVM);

            // m_OwnerName is copied directly a few steps later, so the owner this VM ends up with
            // comes from otherVM whatever this setter did.
            User = otherVM.User;
            Server = otherVM.Server;
            NativePoolId = otherVM.NativePoolId;
            m_OSVersion = otherVM.m_OSVersion;
            m_OSType = otherVM.m_OSType;
            m_RDPPort = otherVM.m_RDPPort;
            m_IP = otherVM.m_IP;
            m_ClientOS = otherVM.m_ClientOS;
            m_HostAssignmentType = otherVM.m_HostAssignmentType;
            m_OwnerName = otherVM.m_OwnerName;
            m_DiskOptimizationState = otherVM.m_DiskOptimizationState;
            m_VDIHostSession = otherVM.m_VDIHostSession;
            m_SecurityTypeStr = otherVM.m_SecurityTypeStr;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS VM";
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            // These calls pass true instead of bLoad, so they take the load path whatever the
            // caller asks.
            Server = RASSerialize.Property<string>(Server, true, ref parentNode, "FQDN");
            NativePoolId = RASSerialize.Property<string>(NativePoolId, true, ref parentNode, "NPoolID");
            m_OSVersion = RASSerialize.Property<string>(m_OSVersion, true, ref parentNode, "OSName");
            m_OSType = RASSerialize.Property<OSType>(m_OSType, true, ref parentNode, "OSType");
            m_IP = RASSerialize.Property<uint>(m_IP, true, ref parentNode, "VMIP");
            m_AgentIP = RASSerialize.Property<uint>(m_AgentIP, true, ref parentNode, "AgentIP");
            m_RDPPort = RASSerialize.Property<uint>(m_RDPPort, true, ref parentNode, "RDPPort");
            m_ClientOS = RASSerialize.Property<bool>(m_ClientOS, true, ref parentNode, "ClientOS");
            // False as a fifth argument, as in the calls that name it failOnError, lets this
            // element be absent.
            m_HostAssignmentType = RASSerialize.Property<HostAssignmentType>(m_HostAssignmentType, true, ref parentNode, "PersType", false);
            m_OwnerName = RASSerialize.Property<string>(m_OwnerName, true, ref parentNode, "PersUser");
            // this setting should be optional as cloud providers which are using powershell commands to provision VMs
            // won't be setting this property
            m_DiskOptimizationState = RASSerialize.Property<DiskCostOptimizationState>(m_DiskOptimizationState, bLoad, ref parentNode, "DiskOptimizationState", failOnError: false);
            m_ResourceGroup = RASSerialize.Property<string>(m_ResourceGroup, bLoad, ref parentNode, "VDI_RESOURCE_GROUP", false);
            m_Location = RASSerialize.Property<string>(m_Location, bLoad, ref parentNode, "VDI_LOCATION", false);
            m_VMSize = RASSerialize.Property<string>(m_VMSize, bLoad, ref parentNode, "VDI_VM_SIZE", false);
            m_OSDiskType = RASSerialize.Property<AzureDiskType>(m_OSDiskType, bLoad, ref parentNode, "VDI_OS_DISK_TYPE", false);
            m_SecurityTypeStr = RASSerialize.Property<string>(m_SecurityTypeStr, bLoad, ref parentNode, "VDI_AZURE_SECURITYTYPE", failOnError: false);

            // The session is handled only when a Session child exists.
            var sessionNode = parentNode.SelectSingleNode("Session");
            if (sessionNode != null)
                m_VDIHostSession.Serialize(bLoad, ref sessionNode);
        }

        public void CheckIfSettingsChangeAllowed()
        {
            // A zero template id means the VM is not tied to a template, so changes are allowed.
            if (m_TemplateID == 0)
                return;

            throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_PROPERTIES_CANNOT_BE_SET);
        }
    }
}
