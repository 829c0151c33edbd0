/*
 * Models a VDI host pool and its XML form: name, site, provisioning, members or template,
 * specifications, provider settings and one block for each settings section. The constructor
 * creates every section object so Serialize can call each one directly; UpdateNulls later clears
 * whichever of Members and Template the provisioning type does not use, and may clear
 * ProviderSettings. Serialize reads or writes the fields in a fixed order, and m_ProviderType from
 * it drives both UpdateNulls and GetWarningMsg. LoadOverriddenSetings then replaces each section
 * whose inherit flag is set with the site's VDI default settings.
 */
using System;
using System.Xml;
using RASSerializeLib.Interfaces;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Core.OutputModels.HostPool.ProviderSettings;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;
using static RASAdminEngine.Core.OutputModels.Optimization;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIHostPool : RASListObj
    {
        /// <summary>
        /// Backing field for AppPackagesAssigned; the constructor sets it before Serialize reaches
        /// it.
        /// </summary>
        private AppPackagesAssigned AppPackageAssignedSett;

        [FormatTableView(2, 24)]
        public string Name { get => m_Name; internal set => m_Name = value; }
        [FormatTableView(0, 8)]
        public uint SiteId { get => m_SiteId; internal set => m_SiteId = value; }
        public string Description { get; internal set; }
        [FormatTableView(3, 8)]
        public bool Enabled { get; internal set; }
        public VDIProvisioningSettings Provisioning { get; internal set; }
        public ProvisioningType ProvisioningType { get; internal set; }
        public MembersSettings Members { get; internal set; }
        [FormatTableView(uint.MaxValue, 0)]
        public TemplateSettings Template { get; internal set; }
        public Specifications Specifications { get; internal set; }
        public HostPoolProviderSettings ProviderSettings { get; internal set; }
        /// <summary>
        /// Read from the "ProviderType" node in Serialize and passed to Specifications.UpdateNulls
        /// and ProviderSettings; GetWarningMsg names it only when it is not None.
        /// </summary>
        internal ProviderMajorType m_ProviderType { get; set; }

        public bool InheritDefaultVDIActionSettings { get; internal set; }
        public ActionSettings Action { get; internal set; }

        public bool InheritDefaultUserProfileSettings { get; internal set; }
        public UserProfileSettings UserProfile { get; internal set; }

        public bool InheritDefaultAppPackageSettings { get; set; }

        public AppPackagesAssigned AppPackagesAssigned { get => AppPackageAssignedSett; set => AppPackageAssignedSett = value; }
        /// <summary>
        /// Holds both the optimization inherit flag and the image optimization settings; the two
        /// properties below read and write through it, so it must exist before either is used,
        /// which the constructor ensures.
        /// </summary>
        private Optimization OptimizationSett;
        /// <summary>
        /// Nullable: LoadOverriddenSetings tests it with == true, so a null flag is treated like
        /// false and the section is not inherited.
        /// </summary>
        public bool? InheritDefaultOptimizationSettings { get => OptimizationSett.UseDefOptSett; internal set => OptimizationSett.UseDefOptSett = value; }
        public ImageOptimization Optimization { get => OptimizationSett.ImageOptimization; internal set => OptimizationSett.ImageOptimization = value; }

        public bool InheritDefaultAgentSettings { get; internal set; }
        public AgentSettings Agent { get; internal set; }

        public bool InheritDefaultRDPPrinterSettings { get; internal set; }
        public RDPPrinterSettings RDPPrinter { get; internal set; }

        public bool InheritDefaultVDISecuritySettings { get; internal set; }
        public VDISecuritySettings Security { get; internal set; }

        public bool InheritDefaultAutoUpgradeSettings { get; internal set; } // Maintenance inherit settings
        public AutoUpgradeSettings AutoUpgrade { get; internal set; }

        internal bool Default { get; set; }

        internal uint PrefPaidOverride { get; set; }
        internal uint VDIHostPoolId { get; set; }



        /// <summary>
        /// Every section is created here because Serialize and LoadOverriddenSetings use most of
        /// them without null checks; only Members, Template and ProviderSettings are guarded there,
        /// as UpdateNulls can set them to null.
        /// </summary>
        public VDIHostPool()
        {
            // Provisioning
            Provisioning = new VDIProvisioningSettings();
            // Members
            Members = new MembersSettings();
            // Template
            Template = new TemplateSettings(TemplateObjType.VDITemplate);
            // Specifications
            Specifications = new Specifications();
            // Action
            Action = new ActionSettings();
            // UPD
            UserProfile = new UserProfileSettings();
            // AppPackages
            AppPackagesAssigned = new AppPackagesAssigned();
            OptimizationSett = new Optimization();
            // Agent
            Agent = new AgentSettings(isVDI: true);
            // RDPPrinter
            RDPPrinter = new RDPPrinterSettings();
            // Security
            Security = new VDISecuritySettings();
            // AutoUpgrade
            AutoUpgrade = new AutoUpgradeSettings(); // Maintenance
            // ProviderSettings
            ProviderSettings = new HostPoolProviderSettings();
        }

        /// <summary>
        /// string.Format replaces only {0}, so the literal %s placeholder stays in the result; with
        /// a provider type other than None the text reads "Parameter %s is not supported by
        /// &lt;provider type&gt; Provider".
        /// </summary>
        internal override string GetWarningMsg()
        {
            if (m_ProviderType != ProviderMajorType.None)
                return string.Format("Parameter %s is not supported by {0} Provider", m_ProviderType);
            else
                return "Parameter %s is not supported";
        }

        internal override uint GetDBTableID()
        {
            return (uint)RASObject.VDIHostPool;
        }

        internal override string GetObjectTableDesc()
        {
            return "VDI Host Pool";
        }

        /// <summary>
        /// Must run after the provider type and provisioning type are loaded, as both decide what
        /// is cleared.
        /// </summary>
        internal override void UpdateNulls()
        {
            base.UpdateNulls();

            // Specifications drops values depending on the provider type, so this needs
            // m_ProviderType already set.
            Specifications.UpdateNulls(m_ProviderType);
            // Only one of the two member sources applies: a Template pool keeps Template and drops
            // Members, and any other provisioning type keeps Members and drops Template.
            if (ProvisioningType == ProvisioningType.Template)
                Members = null;
            else
                Template = null;

            // ProviderSettings is removed entirely when its own update reports that every field
            // ended up null.
            if (ProviderSettings != null && ProviderSettings.UpdateNullsAndReturnIfAllNull(m_ProviderType))
                ProviderSettings = null;
        }

        /// <summary>
        /// The same method loads when bLoad is true and saves otherwise; each property is
        /// reassigned from RASSerialize.Property so one code path serves both directions.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Name = RASSerialize.Property<string>(Name, bLoad, ref parentNode, "Name");
            SiteId = RASSerialize.Property<uint>(SiteId, bLoad, ref parentNode, "SiteID");
            Description = RASSerialize.Property<string>(Description, bLoad, ref parentNode, "Desc");
            Enabled = RASSerialize.Property<bool>(Enabled, bLoad, ref parentNode, "Enabled");

            // Provisioning and Specifications are serialized before the provider and provisioning
            // types are read in this pass.
            Provisioning.Serialize(bLoad, ref parentNode);
            Specifications.Serialize(bLoad, ref parentNode);
            // The trailing false argument is the only difference from the other Property calls
            // here.
            m_ProviderType = RASSerialize.Property<ProviderMajorType>(m_ProviderType, bLoad, ref parentNode, "ProviderType", false);
            ProvisioningType = RASSerialize.Property<ProvisioningType>(ProvisioningType, bLoad, ref parentNode, "Provision");
            // Null-conditional because UpdateNulls may have removed one of these two sections.
            Members?.Serialize(bLoad, ref parentNode);
            Template?.Serialize(bLoad, ref parentNode);

            InheritDefaultVDIActionSettings = RASSerialize.Property<bool>(InheritDefaultVDIActionSettings, bLoad, ref parentNode, "IsVDIActSettingsInherited");
            Action.Serialize(bLoad, ref parentNode);

            InheritDefaultUserProfileSettings = RASSerialize.Property<bool>(InheritDefaultUserProfileSettings, bLoad, ref parentNode, "UseDefUPDSett");
            UserProfile.Serialize(bLoad, ref parentNode);

            InheritDefaultAppPackageSettings = RASSerialize.Property<bool>(InheritDefaultAppPackageSettings, bLoad, ref parentNode, "UseDefAppPackageSett");
            AppPackagesAssigned.Serialize(bLoad, ref parentNode);

            // Reads or writes both the optimization inherit flag and the image optimization
            // settings held in the one object.
            OptimizationSett.Serialize(bLoad, ref parentNode);

            InheritDefaultAgentSettings = RASSerialize.Property<bool>(InheritDefaultAgentSettings, bLoad, ref parentNode, "UseDefAgentSett");
            Agent.Serialize(bLoad, ref parentNode);

            InheritDefaultRDPPrinterSettings = RASSerialize.Property<bool>(InheritDefaultRDPPrinterSettings, bLoad, ref parentNode, "UseDefPrintSett");
            RDPPrinter.Serialize(bLoad, ref parentNode);

            InheritDefaultVDISecuritySettings = RASSerialize.Property<bool>(InheritDefaultVDISecuritySettings, bLoad, ref parentNode, "IsVDISecSettingsInherited");
            Security.Serialize(bLoad, ref parentNode);

            Default = RASSerialize.Property<bool>(Default, bLoad, ref parentNode, "Default");
            PrefPaidOverride = RASSerialize.Property<uint>(PrefPaidOverride, bLoad, ref parentNode, "PrefPAIDOverride");
            VDIHostPoolId = RASSerialize.Property<uint>(VDIHostPoolId, bLoad, ref parentNode, "VDIPoolID");

            InheritDefaultAutoUpgradeSettings = RASSerialize.Property<bool>(InheritDefaultAutoUpgradeSettings, bLoad, ref parentNode, "InheritMainenanceSchedule");
            // The AutoUpgrade section lives in its own child node; when that node is missing,
            // AutoUpgrade keeps its constructor defaults and nothing is read or written for it.
            XmlNode autoUpgradeParent = parentNode.SelectSingleNode("AutoUpgrade");
            if (autoUpgradeParent != null) // Compatibility: Older versions don't have AutoUpdate sub node
                AutoUpgrade.Serialize(bLoad, ref autoUpgradeParent);
            // Serialized last and guarded, since UpdateNulls may have set it to null.
            ProviderSettings?.Serialize(bLoad, ref parentNode);
        }

        /// <summary>
        /// Fetches the site's VDI defaults at most once, and only when at least one inherit flag is
        /// set; otherwise defaults stays null and the method returns before changing anything.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            VDIDefaultSettings defaults = null;
            if (InheritDefaultVDIActionSettings || InheritDefaultUserProfileSettings || InheritDefaultAppPackageSettings
                || InheritDefaultOptimizationSettings == true
                || InheritDefaultAgentSettings || InheritDefaultRDPPrinterSettings || InheritDefaultVDISecuritySettings
                || InheritDefaultAutoUpgradeSettings //maintenance
                )
            {
                VDIProcessHelper vhhelper = new VDIProcessHelper(session);
                // The lookup is keyed by SiteId; if it returns nothing or some other type, the as
                // cast yields null and every section is left as loaded.
                defaults = vhhelper.GetGenObjSettings(typeof(VDIDefaultSettings), SiteId) as VDIDefaultSettings;
            }
            if (defaults == null)
                return;

            // Each set flag replaces the pool's own section with the matching section from
            // defaults; sections whose flag is clear keep the pool's values.
            if (InheritDefaultVDIActionSettings)
                Action = defaults.Action;
            if (InheritDefaultUserProfileSettings)
                UserProfile = defaults.UserProfile;
            if (InheritDefaultAppPackageSettings)
                AppPackagesAssigned = defaults.AppPackagesAssigned;
            // Only the image optimization part is replaced; the inherit flag stored in
            // OptimizationSett stays as it was loaded.
            if (InheritDefaultOptimizationSettings == true)
                OptimizationSett.ImageOptimization = defaults.Optimization;
            if (InheritDefaultAgentSettings)
                Agent = defaults.Agent;
            if (InheritDefaultRDPPrinterSettings)
                RDPPrinter = defaults.RDPPrinter;
            if (InheritDefaultVDISecuritySettings)
                Security = defaults.Security;
            if (InheritDefaultAutoUpgradeSettings)
                AutoUpgrade = defaults.AutoUpgrade;
        }
    }
}
