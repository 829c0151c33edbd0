/*
 * Represents a VDI guest machine along with per-guest default settings that may be inherited from
 * a template or from the site. VDIGuest builds on VM data and holds an
 * InheritedVDIGuestDefaultSettings, forwarding its action and security properties to it. Serialize
 * reads or writes the guest's own elements and then the settings. LoadOverriddenSetings later
 * replaces each inherited settings group with the parent's values. VDIGuestDefaultSettingsNoSite
 * is the shared base that keeps the action and security groups, and VDIGuestDefaultSettings is the
 * site-level variant with its own table and SiteId.
 */
using System;
using System.Linq;
using System.Xml;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIGuest : VM, IComparable<VDIGuest>
    {
        /// <summary>
        /// Per-guest action and security settings plus the two inherit flags. It is created in the
        /// constructor and replaced as a whole by CopySettings.
        /// </summary>
        internal InheritedVDIGuestDefaultSettings m_InheritedDefSett;
        /// <summary>
        /// Any guest whose Id begins with this text gets fake agent details filled in at the end of
        /// Serialize.
        /// </summary>
        internal const string FakeUnitTestId = "fake_guest_agent_for_integration_testing";  // prefix used for testing

        public VDIGuest() : base() 
        {
            m_InheritedDefSett = new InheritedVDIGuestDefaultSettings();
        }

        /// <summary>
        /// The helper fills this object first, and the assignments below then overwrite its VM
        /// fields from otherVM, so for those fields otherVM's values win over anything the helper
        /// set.
        /// </summary>
        public VDIGuest(IRemoteSettings session, VM otherVM) : this() 
        {
            // populate details vmware guest details from template and guest vmware details
            new VDIProcessHelper(session).GetNewVDIGuestObj(otherVM.Name, otherVM.Id, this, otherVM.SiteId);

            SiteId = otherVM.SiteId;
            Id = otherVM.Id;  // guest ID - not GUID, but our RASAdmin ID for guests
            VDIHostId = otherVM.VDIHostId;
            Name = otherVM.Name;
            Server = otherVM.Server;  // the datastore
            State = otherVM.State; // ON, OFF or SUSPENDED 
            NativePoolId = otherVM.NativePoolId; // Native pool ID
            AllVMState = otherVM.AllVMState;
            // These are taken from otherVM's m_ backing fields and stored through this guest's
            // properties, which write the same fields.
            OSVersion = otherVM.m_OSVersion;
            this.OSType = otherVM.m_OSType;
            Port = otherVM.m_RDPPort;
            m_IP = otherVM.m_IP;
            AgentVersion = otherVM.m_AgentVersion;
            m_TemplateType = otherVM.m_TemplateType;
            m_TemplateID = otherVM.m_TemplateID;
            m_ClientOS = otherVM.m_ClientOS;
            m_OSx64 = otherVM.m_OSx64;
            m_OSMajorVersion = otherVM.m_OSMajorVersion;
        }

        internal override string GetObjectTableDesc()
        {
            return "VDI Guest";
        }

        public string ComputerName { get; internal set; }
        public bool IgnoreGuest { get; internal set; }
        public string OSVersion { get { return m_OSVersion; } internal set { m_OSVersion = value; } }
        public OSType OSType { get { return m_OSType; } internal set { m_OSType = value; } }
        /// <summary>
        /// Port is the RDP port held in m_RDPPort.
        /// </summary>
        public uint Port { get { return m_RDPPort; } internal set { m_RDPPort = value; } }
        public string AgentVersion { get { return m_AgentVersion; } internal set { m_AgentVersion = value; } }
        public uint TemplateId { get { return m_TemplateID; } internal set { m_TemplateID = value; } }

        /// <summary>
        /// These forward to m_InheritedDefSett, so after CopySettings they read and write the
        /// settings object shared with the other guest.
        /// </summary>
        public bool InheritDefVDIActionSettings { get { return m_InheritedDefSett.InheritDefVDIActionSettings; } internal set { m_InheritedDefSett.InheritDefVDIActionSettings = value; } }
        public bool InheritDefVDISecuritySettings { get { return m_InheritedDefSett.InheritDefVDISecuritySettings; } internal set { m_InheritedDefSett.InheritDefVDISecuritySettings = value; } }
        public uint SessionResetTimeoutSec { get { return m_InheritedDefSett.SessionResetTimeoutSec; } internal set { m_InheritedDefSett.SessionResetTimeoutSec = value; } }// Only used if In use session action set, on successsful logout
        public SessionAction SessionAction { get { return m_InheritedDefSett.SessionAction; } internal set { m_InheritedDefSett.SessionAction = value; } }// If session in use, do nothing, or reset when possible
        public PerformAction PerformAction { get { return m_InheritedDefSett.PerformAction; } internal set { m_InheritedDefSett.PerformAction = value; } } // At the specified performance action time
        public uint PerformActionAfterSec { get { return m_InheritedDefSett.PerformActionAfterSec; } internal set { m_InheritedDefSett.PerformActionAfterSec = value; } } // Only used if Perfomance Action Mode set to "At": to shutdown or do nothing or reset (after session is finished)
        public bool IsUsersGrantedRDPermissions { get { return m_InheritedDefSett.IsUsersGrantedRDPermissions; } internal set { m_InheritedDefSett.IsUsersGrantedRDPermissions = value; } }
        public UserGroupTypes GroupType { get { return m_InheritedDefSett.GroupType; } internal set { m_InheritedDefSett.GroupType = value; } }

        /// <summary>
        /// Copies guest-specific values only when otherGuest is non-null and has the same Id;
        /// otherwise nothing changes and no error is raised.
        /// </summary>
        public void CopySettings(VDIGuest otherGuest)
        {
            if (otherGuest == null)
                return;
            if (!Id.Equals(otherGuest.Id))
                return;

            ComputerName = otherGuest.ComputerName;
            IgnoreGuest = otherGuest.IgnoreGuest;
            Port = otherGuest.Port;
            OSType = otherGuest.OSType;
            OSVersion = otherGuest.OSVersion;
            AgentVersion = otherGuest.AgentVersion;
            // Assigns the reference, so afterwards both guests share one settings object, and a
            // change made through either guest's inherited properties shows on the other.
            m_InheritedDefSett = otherGuest.m_InheritedDefSett;
        }

        /// <summary>
        /// On load, SiteID is taken from the document's first child rather than from parentNode,
        /// and only if that element exists; otherwise SiteId keeps its current value. The guest's
        /// own fields are processed next, followed by the settings.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            if (bLoad)
            {
                XmlNode xmlFirstNode = parentNode.OwnerDocument.FirstChild;
                XmlNode xmlSiteIdNode = xmlFirstNode.SelectSingleNode("SiteID"); // xpath wasn't working in config file, so obtaining this way
                if (xmlSiteIdNode != null)
                    SiteId = RASSerialize.Property(SiteId, bLoad, ref xmlFirstNode, "SiteID", true);
            }

            Id = RASSerialize.Property(Id, bLoad, ref parentNode, "ID", true);
            Port = RASSerialize.Property(Port, bLoad, ref parentNode, "Port", true);
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "DisplayName", true);
            IgnoreGuest = RASSerialize.Property(IgnoreGuest, bLoad, ref parentNode, "Ignore", true);
            ComputerName = RASSerialize.Property(ComputerName, bLoad, ref parentNode, "ComputerName", true);

            // SiteId is passed down to the settings before they serialize.
            m_InheritedDefSett.SetSiteId(SiteId);
            m_InheritedDefSett.Serialize(bLoad, ref parentNode);
            // This runs after every field is read, so the fake details can replace values just
            // loaded. Id is checked for null first because StartsWith on null would throw.
            if (Id != null && Id.StartsWith(FakeUnitTestId)) // for integration testing faking up agent to IP address
                VDIProcessHelper.UpdateWithFakeDetails(this, Id, VDIHostId);
        }


        /// <summary>
        /// Passes the guest's template ID, so inheriting groups come from that template when it can
        /// be found and from the site defaults otherwise.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
           m_InheritedDefSett.LoadOverriddenSetings(session, m_TemplateID);
        }


        /// <summary>
        /// After the base comparison, compares computer name, OS version, IP, agent version, ignore
        /// flag, OS type and port in that order, treating null strings as empty. The settings are
        /// compared last.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int iVal = base.CompareToValues(other);
            if (iVal != 0) return iVal;
            if (other as VDIGuest == null) return CompareTypes(other);

            var otherVM = (VDIGuest)other;

            string sComputerName = ComputerName ?? string.Empty;
            string sComputerNameOther = otherVM.ComputerName ?? string.Empty;
            iVal = sComputerName.CompareTo(sComputerNameOther);
            if (iVal != 0) return iVal;
            string sOSVersion = OSVersion ?? string.Empty;
            string sOSVersionOther = otherVM.OSVersion ?? string.Empty;
            iVal = sOSVersion.CompareTo(sOSVersionOther);
            if (iVal != 0) return iVal;
            string sIP = IP ?? string.Empty;
            string sIPOther = otherVM.IP ?? string.Empty;
            iVal = sIP.CompareTo(sIPOther);
            if (iVal != 0) return iVal;
            string sAgent = AgentVersion ?? string.Empty;
            string sAgentOther = otherVM.AgentVersion ?? string.Empty;
            iVal = sAgent.CompareTo(sAgentOther);
            if (iVal != 0) return iVal;
            iVal = IgnoreGuest.CompareTo(otherVM.IgnoreGuest);
            if (iVal != 0) return iVal;
            iVal = OSType.CompareTo(otherVM.OSType);
            if (iVal != 0) return iVal;
            iVal = Port.CompareTo(otherVM.Port);
            if (iVal != 0) return iVal;

            return m_InheritedDefSett.CompareTo(otherVM.m_InheritedDefSett);
        }

        /// <summary>
        /// XOR of the same fields that CompareToValues checks, with null strings hashed as empty.
        /// </summary>
        public override int GetHashCode()
        {
            string sComputerName = ComputerName ?? string.Empty;
            string sOSVer = OSVersion ?? string.Empty;
            string sAgentVer = AgentVersion ?? string.Empty;
            string sIp = IP ?? string.Empty;

            return base.GetHashCode() ^ sComputerName.GetHashCode() ^ IgnoreGuest.GetHashCode() ^ sOSVer.GetHashCode() ^ sAgentVer.GetHashCode() ^
                sIp.GetHashCode() ^ OSType.GetHashCode() ^ Port.GetHashCode() ^ m_InheritedDefSett.GetHashCode();
        }

        /// <summary>
        /// Typed overload that only forwards to the base CompareTo.
        /// </summary>
        public new int CompareTo(VDIGuest other)
        {
            return base.CompareTo(other);
        }

    }

    /// <summary>
    /// Guest-level settings. The two flags say whether the action group and the security group are
    /// taken from a parent instead of from the guest's own values.
    /// </summary>
    internal class InheritedVDIGuestDefaultSettings : VDIGuestDefaultSettingsNoSite, IComparable<InheritedVDIGuestDefaultSettings>
    {
        public bool InheritDefVDIActionSettings { get; internal set; }
        public bool InheritDefVDISecuritySettings { get; internal set; }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            InheritDefVDIActionSettings = RASSerialize.Property(InheritDefVDIActionSettings, bLoad, ref parentNode, "IsVDIActSettingsInherited", true);
            InheritDefVDISecuritySettings = RASSerialize.Property(InheritDefVDISecuritySettings, bLoad, ref parentNode, "IsVDISecSettingsInherited", true);
        }

        /// <summary>
        /// With no template ID, inheriting groups always fall back to the site's default settings.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            LoadOverriddenSetings(session, 0);
        }

        /// <summary>
        /// For example, with action inheritance on and security inheritance off, only the action
        /// group is replaced; with both off, nothing is looked up at all. The parent is the
        /// template's settings when TemplateId is non-zero and the lookup succeeds, and otherwise
        /// the site defaults for m_SiteId.
        /// </summary>
        internal void LoadOverriddenSetings(IRemoteSettings session, uint TemplateId)
        {
            if (!InheritDefVDIActionSettings && !InheritDefVDISecuritySettings)
                return;      // both settings groups have their own settings

            VDIGuestDefaultSettingsNoSite parentSettings = null;
            if (TemplateId != 0)
            {
                // A RASOperationException from the lookup is swallowed, which leaves
                // parentSettings null so that the site defaults are used instead.
                try
                {
                    var helper = new ListsProcessHelper(session);
                    var template = (VDITemplate)helper.GetListObjByID(RASObjects.VDITemplate, TemplateId, false);
                    // The template's own inherited settings object serves as the parent.
                    parentSettings = template.m_InheritedDefSett;
                }
                catch(RASOperationException)
                {
                }
            }

            if (parentSettings == null)
                parentSettings = (VDIGuestDefaultSettings)new VDIProcessHelper(session).GetGenObjSettings(typeof(VDIGuestDefaultSettings), m_SiteId, false);

            // Each group is replaced only when its flag is set, so a group that does not inherit
            // keeps the guest's own values.
            if (InheritDefVDIActionSettings)
                m_vdiActionSettings = parentSettings.GetVDIActionSettings();

            if (InheritDefVDISecuritySettings)
                m_vdiSecuritySettings = parentSettings.GetVDISecuritySettings();
        }

        internal override uint GetDBTableID()
        {
            return 0; // not in any a DB table - can't be read/updated on its own
        }

        internal override string GetObjectTableDesc()
        {
            return ""; // not in any a DB table - can't be read/updated on its own
        }

        /// <summary>
        /// Compares the base settings groups first, then the action flag, then the security flag.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int iVal = base.CompareToValues(other);
            if (iVal != 0) return iVal;
            if (other as InheritedVDIGuestDefaultSettings == null) return CompareTypes(other);

            var otherS = (InheritedVDIGuestDefaultSettings)other;

            iVal = InheritDefVDIActionSettings.CompareTo(otherS.InheritDefVDIActionSettings);
            if (iVal != 0) return iVal;
            iVal = InheritDefVDISecuritySettings.CompareTo(otherS.InheritDefVDISecuritySettings);

            return iVal;
        }

        /// <summary>
        /// XOR of the base hash and both inherit flags.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ InheritDefVDIActionSettings.GetHashCode() ^ InheritDefVDISecuritySettings.GetHashCode();
        }

        public new int CompareTo(InheritedVDIGuestDefaultSettings other)
        {
            return base.CompareTo(other);
        }
    }

    /// <summary>
    /// Site-wide default guest settings with their own table. Comparison and hashing add nothing
    /// beyond the shared base.
    /// </summary>
    public class VDIGuestDefaultSettings : VDIGuestDefaultSettingsNoSite, IComparable<VDIGuestDefaultSettings>
    {
        public uint SiteId { get { return m_SiteId; } internal set { m_SiteId = value; } }

        internal override uint GetDBTableID()
        {
            return 28; 
        }

        internal override string GetObjectTableDesc()
        {
            return "VDI Default Settings";
        }

        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int iVal = base.CompareToValues(other);
            if (iVal != 0) return iVal;
            if (other as VDIGuestDefaultSettings == null) return CompareTypes(other);

            return iVal;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ;
        }

        public new int CompareTo(VDIGuestDefaultSettings other)
        {
            return base.CompareTo(other);
        }
    }

    /// <summary>
    /// Shared base that holds the action and security groups. The public properties read and write
    /// straight through to them, and the constructor creates both groups, so they are non-null once
    /// construction finishes.
    /// </summary>
    public abstract class VDIGuestDefaultSettingsNoSite : RASBaseGenericObj
    {
        protected VDIActionSettings m_vdiActionSettings;
        protected VDISecuritySettings m_vdiSecuritySettings;

        public VDIGuestDefaultSettingsNoSite() : base() 
        {
            m_vdiActionSettings = new VDIActionSettings();
            m_vdiSecuritySettings = new VDISecuritySettings();
        }

        public uint SessionResetTimeoutSec { get { return m_vdiActionSettings.SessionResetTimeoutSec; } internal set { m_vdiActionSettings.SessionResetTimeoutSec = value; } }// Only used if In use session action set, on successsful logout
        public SessionAction SessionAction { get { return m_vdiActionSettings.SessionAction; } internal set { m_vdiActionSettings.SessionAction = value; } }// If session in use, do nothing, or reset when possible
        public PerformAction PerformAction { get { return m_vdiActionSettings.PerformAction; } internal set { m_vdiActionSettings.PerformAction = value; } } // At the specified performance action time
        public uint PerformActionAfterSec { get { return m_vdiActionSettings.PerformActionAfterSec; } internal set { m_vdiActionSettings.PerformActionAfterSec = value; } } // Only used if Perfomance Action Mode set to "At": to shutdown or do nothing or reset (after session is finished)
        public bool IsUsersGrantedRDPermissions { get { return m_vdiSecuritySettings.IsUsersGrantedRDPermissions; } internal set { m_vdiSecuritySettings.IsUsersGrantedRDPermissions = value; } }
        public UserGroupTypes GroupType { get  { return m_vdiSecuritySettings.GroupType;  } internal set { m_vdiSecuritySettings.GroupType  = value;  } }

        /// <summary>
        /// Used by LoadOverriddenSetings to take a parent's groups.
        /// </summary>
        internal VDIActionSettings GetVDIActionSettings()
        {
            return m_vdiActionSettings;
        }

        internal VDISecuritySettings GetVDISecuritySettings()
        {
            return m_vdiSecuritySettings;
        }

        /// <summary>
        /// Action settings are processed before security settings in both directions.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            m_vdiActionSettings.Serialize(bLoad, ref parentNode);
            m_vdiSecuritySettings.Serialize(bLoad, ref parentNode);
        }

        /// <summary>
        /// Compares the action group first and the security group only when the action groups tie.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int iVal = base.CompareToValues(other);
            if (iVal != 0) return iVal;
            if (other as VDIGuestDefaultSettingsNoSite == null) return CompareTypes(other);

            var otherS = (VDIGuestDefaultSettingsNoSite)other;

            iVal = m_vdiActionSettings.CompareTo(otherS.m_vdiActionSettings);
            if (iVal != 0) return iVal;
            iVal = m_vdiSecuritySettings.CompareTo(otherS.m_vdiSecuritySettings);

            return iVal;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ m_vdiActionSettings.GetHashCode() ^ m_vdiSecuritySettings.GetHashCode();
        }

        public new int CompareTo(VDIGuestDefaultSettingsNoSite other)
        {
            return base.CompareTo(other);
        }
    }
}
