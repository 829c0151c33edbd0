/*
 * Models an Azure Virtual Desktop host pool as a list object that is read from and written to XML,
 * with nested sections for configuration, template, provisioning, agent, user profile, packages,
 * optimization, actions, printing and auto-upgrade. UpdateNulls uses the pool type and
 * provisioning type to clear the sections that do not apply. Serialize and LoadOverriddenSetings
 * then skip or leave alone the cleared sections. LoadOverriddenSetings replaces each section whose
 * inherit flag is set with the matching section from the site defaults, chosen by pool type.
 */
using System;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASSerializeLib.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RASAdminEngine.Processes.AVDProc;
using RASAdminEngine.Core.Process;
using Newtonsoft.Json;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.OutputModels.Provider;

using AVDHostPoolProc = RASAdminEngine.Processes.AVDProc.AVDHostPoolProc;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDHostPool : RASListObj
    {
        /// <summary>
        /// Backing object shared by InheritDefaultOptimizationSettings and Optimization, so both
        /// properties read and write one instance; Serialize writes it as a single unit.
        /// </summary>
        private Optimization OptimizationSett;
        [FormatTableView(0, 6)]
        public uint SiteId
        {
            get { return m_SiteId; }
            internal set { m_SiteId = value; }
        }
        [FormatTableView(4, 8)]
        public bool Enabled { get; internal set; }

        [FormatTableView(2, 24)]
        public string Name { get { return m_Name; } internal set { m_Name = value; } }
        [FormatTableView(3, 24)]
        public string FriendlyName { get; internal set; }
        [FormatTableView(5, 24)]
        public string Description { get; internal set; }
        public string ResourceGroup { get; internal set; }
        [FormatTableView(6, 24)]
        public string Location { get; internal set; }
        public string AzureId { get; internal set; }
        /// <summary>
        /// Serialize reads this from the pool's own node, not the Azure node; GetVMSizeFromTemplate
        /// uses it to list the available sizes.
        /// </summary>
        public uint WorkspaceId { get; internal set; }
        public string LinkedDesktopApplicationGroup { get; internal set; }
        public string LinkedRemoteApplicationGroup { get; internal set; }
        public Configuration Configuration { get; internal set; }
        public TemplateSettings TemplateSettings { get; internal set; }
        public AVDProvisioningSettings ProvisioningSettings { get; internal set; }
        public Specifications Specifications { get; internal set; }
        public List<Assignment> Assignments { get; internal set; }
        public bool InheritDefaultAgentSettings { get; internal set; }
        public HostPoolAgentSettings Agent { get; internal set; }
        public bool InheritDefaultUserProfileSettings { get; internal set; }
        public UserProfileSettings UserProfile { get; internal set; }
        public bool InheritDefaultAppPackageSettings { get; internal set; }
        public AppPackagesAssigned AppPackagesAssigned { get; internal set; }
        /// <summary>
        /// Nullable because UpdateNulls sets it to null for template-provisioned pools;
        /// LoadOverriddenSetings treats null as false.
        /// </summary>
        public bool? InheritDefaultOptimizationSettings
        {
            get { return OptimizationSett.UseDefOptSett; }
            internal set { OptimizationSett.UseDefOptSett = value; }
        }
        /// <summary>
        /// Setting this to null clears the image optimization held in OptimizationSett, and
        /// Serialize then skips the whole optimization section.
        /// </summary>
        public RASAdminEngine.Core.OutputModels.ImagesOptimization.ImageOptimization Optimization
        {
            get { return OptimizationSett.ImageOptimization; }
            internal set { OptimizationSett.ImageOptimization = value; }
        }
        public bool? InheritDefaultActionsSettings { get; internal set; }
        public ActionSettings Action { get; internal set; }
        public bool InheritDefaultRDPPrinterSettings { get; internal set; }
        public RDPPrinterSettings RDPPrinter { get; internal set; }
        public bool InheritDefaultAutoUpgradeSettings { get; internal set; }
        public AutoUpgradeSettings AutoUpgrade { get; internal set; }
        /// <summary>
        /// AVDHostPoolStatus.PostSerialize copies this from a loaded pool to report agent state and
        /// broken reason.
        /// </summary>
        internal AVDInternalStatus AVDInternalStatus { get; set; }
        internal ServerHiddenProperties HiddenProperties { get; set; }
        public AVDAgent AVDAgent { get; internal set; }

        /// <summary>
        /// Creates every section up front, so later code needs no null checks until UpdateNulls
        /// clears the sections that do not apply.
        /// </summary>
        public AVDHostPool()
        {
            Configuration = new Configuration();
            TemplateSettings = new TemplateSettings(TemplateObjType.AVDTemplate);
            ProvisioningSettings = new AVDProvisioningSettings();
            Specifications = new Specifications();
            Assignments = new List<Assignment>();
            Agent = new HostPoolAgentSettings();
            UserProfile = new UserProfileSettings();
            AppPackagesAssigned = new AppPackagesAssigned();
            OptimizationSett = new Optimization();
            Action = new ActionSettings();
            RDPPrinter = new RDPPrinterSettings();
            AutoUpgrade = new AutoUpgradeSettings();
            AVDInternalStatus = new AVDInternalStatus();
            HiddenProperties = new ServerHiddenProperties();
            AVDAgent = new AVDAgent();
        }
        internal override uint GetDBTableID()
        {
            return 88;
        }
        internal override string GetObjectTableDesc()
        {
            return "AVD Host Pool";
        }
        /// <summary>
        /// String.Format fills only the numbered placeholders, with the pool, provisioning and
        /// publishing types from Configuration.
        /// </summary>
        internal override string GetWarningMsg()
        {
            return String.Format("%s settings are not supported by the Host Pool Type of: {0} having a provisioning type of: {1} and a publishing type of: {2}.", Configuration.PoolType, Configuration.ProvisioningType, Configuration.PublishingType);
        }
        /// <summary>
        /// Prunes sections by case. For example, a Personal pool provisioned from a Template loses
        /// Optimization and its flag, AutoScale, LimitHosts and AppMonitor, but keeps Action. A
        /// Pooled Standalone pool loses TemplateSettings, ProvisioningSettings, Action and its
        /// flag, and keeps Optimization with UWPApps cleared.
        /// </summary>
        internal override void UpdateNulls()
        {
            Specifications.UpdateNulls(Provider.ProviderMajorType.AVD);
            if (Configuration.ProvisioningType == ProvisioningType.Standalone)
            {
                TemplateSettings = null;
                ProvisioningSettings = null;
            }
            else if (Configuration.ProvisioningType == ProvisioningType.Template)
            {
                InheritDefaultOptimizationSettings = null;
                Optimization = null;
                // Clearing AutoScale makes AVDProvisioningSettings expose MaxHosts,
                // PreCreatedHosts, Duration and HostsToCreate.
                if (Configuration.PoolType == PoolType.Personal)
                    ProvisioningSettings.AutoScale = null;
            }
            if (Configuration.PoolType == PoolType.Personal)
            {
                Configuration.LimitHosts = null;
                Agent.AppMonitor = null;
            }
            else if (Configuration.PoolType == PoolType.Pooled)
            {
                Action = null;
                InheritDefaultActionsSettings = null;
                // A template-provisioned pool already has a null Optimization at this point, hence
                // the check.
                if (Optimization != null)
                    Optimization.UWPApps = null;
            }
        }
        /// <summary>
        /// Pooled maps to multi-session defaults and Personal to single-session defaults; any other
        /// pool type falls back to multi-session.
        /// </summary>
        private AVDHostPoolProc.AVDDefObjType GetAVDDefObjTypeFromPoolType()
        {
            switch (Configuration.PoolType)
            {
                case PoolType.Pooled:
                    return AVDHostPoolProc.AVDDefObjType.AVDMultiSessionDefaultSettings;
                case PoolType.Personal:
                    return AVDHostPoolProc.AVDDefObjType.AVDSingleSessionDefaultSettings;
                default:
                    return AVDHostPoolProc.AVDDefObjType.AVDMultiSessionDefaultSettings;
            }
        }
        /// <summary>
        /// Fetches defaults only when at least one inherit flag is set. When none is set, none of
        /// the copies below runs either, so the unfetched object is never copied from.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            // Refetch them to make sure we didn't modify the global defaults at that point in time, we need correct overridden settings, plus we want to modify ours.
            var defSettings = new AVDDefaultSettings(GetAVDDefObjTypeFromPoolType());
            if (InheritDefaultAgentSettings || InheritDefaultUserProfileSettings || InheritDefaultAppPackageSettings || InheritDefaultOptimizationSettings.GetValueOrDefault()
                || InheritDefaultActionsSettings.GetValueOrDefault() || InheritDefaultRDPPrinterSettings || InheritDefaultAutoUpgradeSettings)
            {

                ListsProcessHelper processHelper = new ListsProcessHelper(session);
                processHelper.GetDefaultListObject(defSettings, m_SiteId);
            }
            if (defSettings == null)
                return;
            if (InheritDefaultAgentSettings)
                Agent = defSettings.Agent;
            if (InheritDefaultUserProfileSettings)
                UserProfile = defSettings.UserProfile;
            if (InheritDefaultAppPackageSettings)
                AppPackagesAssigned = defSettings.AppPackagesAssigned;
            if (InheritDefaultOptimizationSettings.GetValueOrDefault())
                Optimization = defSettings.Optimization;
            // Pooled pools have a null Action after UpdateNulls, so Action stays null for them
            // even when the flag is set.
            if (InheritDefaultActionsSettings.GetValueOrDefault() && Action != null)
                Action = defSettings.Action;
            if (InheritDefaultRDPPrinterSettings)
                RDPPrinter = defSettings.RDPPrinter;
            if (InheritDefaultAutoUpgradeSettings)
                AutoUpgrade = defSettings.AutoUpgrade;
        }
        /// <summary>
        /// Reads or writes the pool according to bLoad, in a fixed order. Inherit flags and
        /// WorkspaceId sit on the pool node, while identity fields and role assignments sit under
        /// its Azure child. Sections cleared by UpdateNulls are skipped.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            InheritDefaultAgentSettings = RASSerialize.Property(InheritDefaultAgentSettings, bLoad, ref parentNode, "UseDefHostPoolSett", true);
            InheritDefaultUserProfileSettings = RASSerialize.Property(InheritDefaultUserProfileSettings, bLoad, ref parentNode, "UseDefUPDSett", true);
            InheritDefaultAppPackageSettings = RASSerialize.Property(InheritDefaultAppPackageSettings, bLoad, ref parentNode, "UseDefAppPackageSett", true);
            InheritDefaultActionsSettings = RASSerialize.Property(InheritDefaultActionsSettings, bLoad, ref parentNode, "IsVDIActSettingsInherited");
            InheritDefaultRDPPrinterSettings = RASSerialize.Property(InheritDefaultRDPPrinterSettings, bLoad, ref parentNode, "UseDefPrintSett", true);
            InheritDefaultAutoUpgradeSettings = RASSerialize.Property(InheritDefaultAutoUpgradeSettings, bLoad, ref parentNode, "InheritMainenanceSchedule", true);
            // Looked up once and reused for every Azure-level field and for AVDAgent; it is null
            // when the element is absent.
            XmlNode azureNode = parentNode.SelectSingleNode("Azure");
            Enabled = RASSerialize.Property(Enabled, bLoad, ref azureNode, "Enabled", true);
            Name = RASSerialize.Property(Name, bLoad, ref azureNode, "name", true);
            FriendlyName = RASSerialize.Property(FriendlyName, bLoad, ref azureNode, "friendlyName", true);
            Description = RASSerialize.Property(Description, bLoad, ref azureNode, "description", true);
            ResourceGroup = RASSerialize.Property(ResourceGroup, bLoad, ref azureNode, "resourcegroups", true);
            Location = RASSerialize.Property(Location, bLoad, ref azureNode, "location", true);
            AzureId = RASSerialize.Property(AzureId, bLoad, ref azureNode, "AzureID", true);
            WorkspaceId = RASSerialize.Property(WorkspaceId, bLoad, ref parentNode, "WorkspaceID", true);
            LinkedDesktopApplicationGroup = RASSerialize.Property(LinkedDesktopApplicationGroup, bLoad, ref azureNode, "LinkedApplicationGroup", true);
            LinkedRemoteApplicationGroup = RASSerialize.Property(LinkedRemoteApplicationGroup, bLoad, ref azureNode, "LinkedRemoteAppApplicationGroup", true);
            Configuration.Serialize(bLoad, ref parentNode);
            if (TemplateSettings != null)
                TemplateSettings.Serialize(bLoad, ref parentNode);
            if (ProvisioningSettings != null)
                ProvisioningSettings.Serialize(bLoad, ref parentNode);
            if (Specifications != null)
                Specifications.Serialize(bLoad, ref parentNode);
            // Without an Azure element, Assignments keeps its current contents.
            if (azureNode != null)
            {
                RASSerialize.List(Assignments, bLoad, ref azureNode, "Roles/Obj0000", 0, false, null, null);
            }
            UserProfile.Serialize(bLoad, ref parentNode);
            // The null check is on the image optimization, but the whole OptimizationSett is
            // serialized.
            if (Optimization != null)
                OptimizationSett.Serialize(bLoad, ref parentNode);
            AppPackagesAssigned.Serialize(bLoad, ref parentNode);
            if (Action != null)
                Action.Serialize(bLoad, ref parentNode);
            RDPPrinter.Serialize(bLoad, ref parentNode);
            Agent.Serialize(bLoad, ref parentNode);
            // Auto-upgrade settings are passed their own child element; when that element is
            // missing they are left unchanged.
            XmlNode autoUpgradeNode = parentNode.SelectSingleNode("AutoUpgrade");
            if (autoUpgradeNode != null)
                AutoUpgrade.Serialize(bLoad, ref autoUpgradeNode);
            AVDInternalStatus.Serialize(bLoad, ref parentNode);
            // On load, when bDelNode is set, the Optimization and FSLogixSett elements are removed
            // after the sections above have run.
            if (bLoad == true && RASSerialize.bDelNode)
            {
                XmlNode FSLogixNode = parentNode.SelectSingleNode("FSLogixSett");
                XmlNode OptimizationNode = parentNode.SelectSingleNode("Optimization");
                if (OptimizationNode != null)
                    parentNode.RemoveChild(OptimizationNode);
                if (FSLogixNode != null)
                    parentNode.RemoveChild(FSLogixNode);
            }
            HiddenProperties.Serialize(bLoad, ref parentNode);
            AVDAgent.Serialize(bLoad, ref azureNode);
        }
        /// <summary>
        /// Splits VMSizeName on underscores and matches the first two parts, case-sensitively,
        /// against Offering and Size. For example, "Standard_D2s_v3" matches Offering "Standard"
        /// and Size "D2s", and any extra parts are ignored. It returns null for fewer than two
        /// parts, for a template that is not a scale set, or when no size matches.
        /// </summary>
        internal AVDVMSize GetVMSizeFromTemplate(IRemoteSettings currentSession, string VMSizeName)
        {
            string[] VMSizeSplit = VMSizeName.Split('_');
            if (VMSizeSplit.Length < 2)
                return null;
            ListsProcessHelper processHelper = new ListsProcessHelper(currentSession);
            // Needs TemplateSettings, which UpdateNulls clears for standalone pools.
            Template.Template foundTemplate = (Template.Template)processHelper.GetListObjByID(RASObject.AVDTemplate, TemplateSettings.TemplateId);
            if (foundTemplate.Advanced.Azure.AvailabilityOptions != Template.HighAvailability.VirtualMachineScaleSet)
                return null;
            List<AVDVMSize> availableSizes = processHelper.GetListOfVirtualListObj(RASObject.AVDVMSize, WorkspaceId, 64u, foundTemplate.AzureId).Cast<AVDVMSize>().ToList();
            return availableSizes.Find(vm => String.Equals(vm.Offering, VMSizeSplit[0], global::System.StringComparison.Ordinal) == true && String.Equals(vm.Size, VMSizeSplit[1], global::System.StringComparison.Ordinal) == true);
        }
    }
}
