using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASSerializeLib;
using System.Xml;


namespace RASAdminEngine.Core.OutputModels.Host
{
    /// <summary>
    /// Represent the Base VM settings
    /// </summary>
    public class BaseVM : RASBaseGenericObj
    {
        /// <summary>
        /// Implements a property for <see cref="m_SiteId"/>
        /// </summary>
        [FormatTableView(0, 8)]
        public uint SiteId
        {
            get
            {
                return m_SiteId;
            }

            internal set
            {
                m_SiteId = value;
            }
        }

        /// <summary>
        /// Implements a property for <see cref="Name"/>
        /// </summary>
        [FormatTableView(2, 24)]
        public string Name { get; internal set; }

        /// <summary>
        /// Implements a property for <see cref="Id"/>
        /// </summary>
        [FormatTableView(1, 36)]
        public string Id { get; internal set; }

        /// <summary>
        /// Implements a property for <see cref="ProviderId"/>
        /// </summary>
        [FormatTableView(3, 8)]
        public uint ProviderId { get; internal set; }

        /// <summary>
        /// The VDI Template ID - in case this is a Desktop that was spawned from a template
        /// </summary>
        internal uint m_TemplateID { get; set; }

        /// <summary>
        /// The VDI Pool ID - in case this is a Desktop that was spawned from a Host Pool
        /// </summary>
        internal uint m_VDIHostPoolID { get; set; }

        /// <summary>
        /// Last used
        /// </summary>
        internal uint m_LstUsd { get; set; }

        /// <summary>
        /// Time created
        /// </summary>
        internal uint m_TimeCrtd { get; set; }

        /// <summary>
        /// Is it a host
        /// </summary>
        internal bool m_IsHost 
        { 
            get 
            {
                // Null and empty agent versions both mean not a host; any other text, even
                // whitespace, counts as a host.
                return !string.IsNullOrEmpty(this.m_AgentVersion);
            }
        }

        /// <summary>
        /// Is it a template
        /// </summary>
        internal bool m_IsTemplate 
        {
            get
            {
                // Compares the raw stored number with the enum's None value, so any value outside
                // the enum also counts as a template.
                return this.m_TemplateType != (uint) TemplateType.TemplateType_None;
            }
        }

        /// <summary>
        /// Agent Version
        /// </summary>
        internal string m_AgentVersion { get; set; }

        /// <summary>
        /// Template Type
        /// </summary>
        internal uint m_TemplateType { get; set; }

        /// <summary>
        /// VDI Host's State
        /// </summary>
        internal VDIHostOSState m_HostOSState { get; set; }

        /// <summary>
        /// VM Power State
        /// </summary>
        internal VMState m_State { get; set; }

        /// <summary>
        /// Class default ctor. Handles the initialization
        /// </summary>
        public BaseVM() : base()
        {
        }

        /// <summary>
        /// Copies every stored field from otherVM; m_IsHost and m_IsTemplate follow from the copied
        /// agent version and template type. Unlike the pool settings' CopyFrom methods, a null
        /// source throws instead of being ignored.
        /// </summary>
        internal void CopyFrom(BaseVM otherVM)
        {
            if (otherVM == null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }

            this.SiteId = otherVM.SiteId;
            // Name and Id share string references with otherVM; strings are immutable, so later
            // changes on one side don't reach the other.
            this.Name = otherVM.Name;
            this.Id = otherVM.Id;
            this.ProviderId = otherVM.ProviderId;
            this.m_TemplateID = otherVM.m_TemplateID;
            this.m_VDIHostPoolID = otherVM.m_VDIHostPoolID;
            this.m_LstUsd = otherVM.m_LstUsd;
            this.m_TimeCrtd = otherVM.m_TimeCrtd;
            this.m_AgentVersion = otherVM.m_AgentVersion;
            this.m_TemplateType = otherVM.m_TemplateType;
            this.m_HostOSState = otherVM.m_HostOSState;
            this.m_State = otherVM.m_State;
        }

        /// <summary>
        /// Returns the cmdlet table description
        /// </summary>
        /// <returns>the cmdlet table description</returns>
        internal override string GetObjectTableDesc()
        {
            return "RAS Base VM";
        }

        /// <summary>
        /// Serializes an object to / from an XML node
        /// </summary>
        /// <param name="bLoad">Load / Save</param>
        /// <param name="parentNode">the XML node to load from / save to</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            this.SiteId = RASSerialize.Property<uint>(this.SiteId, true, ref parentNode, "SiteID", true);
            this.Name = RASSerialize.Property<string>(this.Name, true, ref parentNode, "Name", true);
            this.Id = RASSerialize.Property<string>(this.Id, true, ref parentNode, "ID", true);
            this.ProviderId = RASSerialize.Property<uint>(this.ProviderId, true, ref parentNode, "HstID", true);
            this.m_TemplateID = RASSerialize.Property<uint>(this.m_TemplateID, true, ref parentNode, "TmpltID", false);
            this.m_VDIHostPoolID = RASSerialize.Property<uint>(this.m_VDIHostPoolID, true, ref parentNode, "VDIPoolID", false);
            this.m_LstUsd = RASSerialize.Property<uint>(this.m_LstUsd, true, ref parentNode, "LstUsd", false);
            this.m_TimeCrtd = RASSerialize.Property<uint>(this.m_TimeCrtd, true, ref parentNode, "TimeCrtd", false);
            this.m_AgentVersion = RASSerialize.Property<string>(this.m_AgentVersion, true, ref parentNode, "AgentVer", false);
            this.m_TemplateType = RASSerialize.Property<uint>(this.m_TemplateType, true, ref parentNode, "TemplType", false);
            this.m_HostOSState = RASSerialize.Property<VDIHostOSState>(this.m_HostOSState, true, ref parentNode, "VDI_GUEST_OS_STATE", false);
            // Must run after the OS state is read, since the power state is derived from it.
            this.m_State = VDIHostOSStateToVMPowerStateConverter.ConvertToVMState(this.m_HostOSState);

            // This question aims to check Site Version for compatibility with previous sites
            if (this.m_State == VMState.Unknown)
            {
                // The fallback key is read only when the OS state maps to Unknown; any other
                // mapped state takes precedence over it.
                this.m_State = RASSerialize.Property<VMState>(this.m_State, true, ref parentNode, "VDIGuestDR", false);
            }
        }

        /// <summary>
        /// Loads the overridden settings
        /// </summary>
        /// <param name="session">the remote settings session</param>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }
    }
}
