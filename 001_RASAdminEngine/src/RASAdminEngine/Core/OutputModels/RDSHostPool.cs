/*
 * Represents an RDS host pool as read from and written to an XML settings node. The pool covers
 * identity, provisioning, autoscale thresholds, template and provider settings, and per-group
 * flags for inheriting site defaults. Serialize maps each property to its element, descending into
 * RDSHSettings for the inherit flags and the embedded default settings. After loading, UpdateNulls
 * prunes provider-specific values using the loaded provider type. LoadOverriddenSetings then
 * replaces each inherited settings group with the site's defaults, fetched through the session.
 */
using System.Collections.Generic;
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDSHostPool : RASListObj
    {
        [FormatTableView(2, 24)]
        public string Name { get { return m_Name; } internal set { m_Name = value; } }

        [FormatTableView(0, 8)]
        public uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        [FormatTableView(3, 8)]
        public bool Enabled { get; internal set; }

        public string Description { get; internal set; }

        [FormatTableView(4, 10)]
        public ProvisioningType ProvisioningType { get; internal set; }

        public bool Autoscale { get; internal set; }

        /// <summary>
        /// This property and RASTemplateVersionId only forward to TemplateSettings, so they depend
        /// on the constructor having created it.
        /// </summary>
        [System.Obsolete("The output RASTemplateId for the command Get-RASRDSHostPool has been superseded by the output 'Template.TemplateId'. Please use the 'Template.TemplateId' output for compatibility with future versions.", false)]
        public uint RASTemplateId { get { return TemplateSettings.TemplateId; } internal set { TemplateSettings.TemplateId = value; } }

        [System.Obsolete("The output RASTemplateVersionId for the command Get-RASRDSHostPool has been superseded by the output 'Template.TemplateVersionId'. Please use the 'Template.TemplateVersionId' output for compatibility with future versions.", false)]
        public uint RASTemplateVersionId { get { return TemplateSettings.TemplateVersionId; } internal set { TemplateSettings.TemplateVersionId = value; } }

        [FormatTableView(uint.MaxValue, 0)]
        public HostPool.TemplateSettings TemplateSettings { get; internal set; }

        /// <summary>
        /// Internal, yet serialized under InitialHosts like the public thresholds, so its value
        /// survives a load and save round trip.
        /// </summary>
        internal uint InitialHosts { get; set; }

        public uint MinServersFromTemplate { get; internal set; }

        public uint MaxServersFromTemplate { get; internal set; }

        public uint WorkLoadThreshold { get; internal set; }

        public uint ServersToAddPerRequest { get; internal set; }

        public uint WorkLoadToDrain { get; internal set; }

        public uint DrainRemainsBelowSec { get; internal set; }

        public bool RemoveServersAfterDrainAndPowerOff { get; internal set; }

        public bool InheritDefaultAgentSettings { get; internal set; }

        public bool InheritDefaultPrinterSettings { get; internal set; }

        public bool InheritDefaultUserProfileSettings { get; internal set; }

        public bool InheritDefaultDesktopAccessSettings { get; internal set; }

        public bool InheritDefaultAppPackageSettings { get; internal set; }

        public bool InheritDefaultAutoUpgradeSettings { get; internal set; }

        /// <summary>
        /// Per-pool copy of the RDS default settings groups. It is serialized inside RDSHSettings,
        /// and LoadOverriddenSetings overwrites the groups marked as inherited.
        /// </summary>
        public RDSDefaultSettings RDSDefSettings { get; internal set; }

        [FormatTableView(4, 8)]
        public List<uint> RDSIds { get; internal set; }

        public RASAdminEngine.Core.OutputModels.HostPool.ProvisioningSettings RDSProvisioningSettings { get; internal set; }

        public Specifications Specifications { get; internal set; }

        public HostPool.ProviderSettings.HostPoolProviderSettings ProviderSettings { get; internal set; }

        /// <summary>
        /// Provider kind, read from ProviderType during Serialize. UpdateNulls and GetWarningMsg
        /// both rely on it, so it must be loaded before either runs.
        /// </summary>
        internal Provider.ProviderMajorType m_ProviderType { get; set; }

        public RDSHostPool()
            : base()
        {
            RDSIds = new List<uint>();
            RDSDefSettings = new RDSDefaultSettings();
            RDSProvisioningSettings = new RASAdminEngine.Core.OutputModels.HostPool.ProvisioningSettings();
            Specifications = new Specifications();
            ProviderSettings = new HostPool.ProviderSettings.HostPoolProviderSettings();
            // The template settings are created for the RDS template type so that the forwarding
            // template ID properties always have an object to use.
            TemplateSettings = new HostPool.TemplateSettings(RASAdminEngine.Core.OutputModels.Template.TemplateObjType.RDSTemplate);
        }

        /// <summary>
        /// The %s stays literal for the caller to fill in. With no provider type this yields
        /// "Parameter %s is not supported", and otherwise the enum name is inserted before
        /// "Provider".
        /// </summary>
        internal override string GetWarningMsg() => m_ProviderType != Provider.ProviderMajorType.None ?
                $"Parameter %s is not supported by {m_ProviderType} Provider" : "Parameter %s is not supported";

        internal override void UpdateNulls()
        {
            base.UpdateNulls();
            // Specifications drops the values that do not apply to the loaded provider type.
            Specifications.UpdateNulls(m_ProviderType);
            if (ProviderSettings != null)
            {
                // When every provider setting ends up null for this provider type, the whole
                // object is set to null. Serialize therefore reaches it only through ?.
                if (ProviderSettings.UpdateNullsAndReturnIfAllNull(m_ProviderType))
                    ProviderSettings = null;
            }
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            // The list is filled in place, which is why no assignment is needed here.
            RASSerialize.List(RDSIds, bLoad, ref parentNode, "SrvID/item_0");
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name", true);
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled", true);
            Description = RASSerialize.Property(Description, bLoad, ref parentNode, "Desc", true);
            ProvisioningType = RASSerialize.Property(ProvisioningType, bLoad, ref parentNode, "Provision", true);
            Autoscale = RASSerialize.Property(Autoscale, bLoad, ref parentNode, "Autoscale", true);
            TemplateSettings.Serialize(bLoad, ref parentNode);
            m_ProviderType = RASSerialize.Property(m_ProviderType, bLoad, ref parentNode, "ProviderType", false);
            Specifications.Serialize(bLoad, ref parentNode);
            InitialHosts = RASSerialize.Property(InitialHosts, bLoad, ref parentNode, "InitialHosts", true);
            MinServersFromTemplate = RASSerialize.Property(MinServersFromTemplate, bLoad, ref parentNode, "MinSrvsFromTemplate", true);
            MaxServersFromTemplate = RASSerialize.Property(MaxServersFromTemplate, bLoad, ref parentNode, "MaxSrvsFromTemplate", true);
            WorkLoadThreshold = RASSerialize.Property(WorkLoadThreshold, bLoad, ref parentNode, "WrkLoadThreshold", true);
            ServersToAddPerRequest = RASSerialize.Property(ServersToAddPerRequest, bLoad, ref parentNode, "SrvsToAddPerReq", true);
            WorkLoadToDrain = RASSerialize.Property(WorkLoadToDrain, bLoad, ref parentNode, "WrkLoadToDrain", true);
            DrainRemainsBelowSec = RASSerialize.Property(DrainRemainsBelowSec, bLoad, ref parentNode, "DrainRemainsBelowSec", true);
            RemoveServersAfterDrainAndPowerOff = RASSerialize.Property(RemoveServersAfterDrainAndPowerOff, bLoad, ref parentNode, "RemoveSrvsAfterDrainAndPwrOff", true);
            // The inherit flags and the embedded default settings live under the RDSHSettings
            // child, not directly under the pool node.
            System.Xml.XmlNode rdshSettings = parentNode.SelectSingleNode("RDSHSettings");
            InheritDefaultAgentSettings = RASSerialize.Property(InheritDefaultAgentSettings, bLoad, ref rdshSettings, "UseDefAgentSett", true);
            InheritDefaultPrinterSettings = RASSerialize.Property(InheritDefaultPrinterSettings, bLoad, ref rdshSettings, "UseDefPrintSett", true);
            InheritDefaultUserProfileSettings = RASSerialize.Property(InheritDefaultUserProfileSettings, bLoad, ref rdshSettings, "UseDefUPDSett", true);
            InheritDefaultDesktopAccessSettings = RASSerialize.Property(InheritDefaultDesktopAccessSettings, bLoad, ref rdshSettings, "UseDefProhibitSett", true);
            InheritDefaultAppPackageSettings = RASSerialize.Property(InheritDefaultAppPackageSettings, bLoad, ref rdshSettings, "UseDefAppPackageSett", true);
            RDSDefSettings.Serialize(bLoad, ref rdshSettings);
            RDSProvisioningSettings.Serialize(bLoad, ref parentNode);
            // The auto-upgrade inherit flag sits on the pool node itself, unlike the other inherit
            // flags.
            InheritDefaultAutoUpgradeSettings = RASSerialize.Property(InheritDefaultAutoUpgradeSettings, bLoad, ref parentNode, "InheritMainenanceSchedule", true);
            // Auto-upgrade settings are handled only when an AutoUpgrade element exists, so a node
            // without it leaves RDSDefSettings.AutoUpgrade unchanged.
            System.Xml.XmlNode autoUpgradeNode = parentNode.SelectSingleNode("AutoUpgrade");
            if (autoUpgradeNode != null)
                RDSDefSettings.AutoUpgrade.Serialize(bLoad, ref autoUpgradeNode);

            ProviderSettings?.Serialize(bLoad, ref parentNode);
        }

        internal override uint GetDBTableID()
        {
            return 19;
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            RDSDefaultSettings RDSDefaultSettings = null;
            // Site defaults are fetched only when at least one inherit flag is set, so pools that
            // override everything make no extra request.
            if ((InheritDefaultAgentSettings || InheritDefaultPrinterSettings || InheritDefaultUserProfileSettings || InheritDefaultDesktopAccessSettings) || InheritDefaultAppPackageSettings || InheritDefaultAutoUpgradeSettings)
            {
                RDSDefaultSettings = new RDSDefaultSettings();
                // Loads the default RDS settings for this pool's SiteId into the fresh object
                // through the session.
                new Process.ListsProcessHelper(session).GetDefaultListObject(RDSDefaultSettings, SiteId, false, false);
            }
            // Reached with null only when no flag was set, which leaves every group as loaded from
            // the pool itself.
            if (RDSDefaultSettings == null) return;
            if (InheritDefaultAgentSettings) RDSDefSettings.GetDefAgentSettings().CopyFrom(RDSDefaultSettings.GetDefAgentSettings());
            if (InheritDefaultPrinterSettings) RDSDefSettings.GetDefPrinterSettings().CopyFrom(RDSDefaultSettings.GetDefPrinterSettings());
            // Inheriting user profile settings replaces both the UPD group and the general user
            // profile group together.
            if (InheritDefaultUserProfileSettings)
            {
                RDSDefSettings.GetDefUPDSettings().CopyFrom(RDSDefaultSettings.GetDefUPDSettings());
                RDSDefSettings.GetUserProfileSettings().CopyFrom(RDSDefaultSettings.GetUserProfileSettings());
            }
            if (InheritDefaultDesktopAccessSettings) RDSDefSettings.GetDefDASettings().CopyFrom(RDSDefaultSettings.GetDefDASettings());
            if (InheritDefaultAutoUpgradeSettings) RDSDefSettings.GetAutoUpgradeSettings().CopyFrom(RDSDefaultSettings.GetAutoUpgradeSettings());
        }

        internal override string GetObjectTableDesc()
        {
            return "RDS Host Pool";
        }
    }
}
