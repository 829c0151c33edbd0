/*
 * Groups the default settings applied to AVD host pools: agent, user profile, app packages, image
 * optimization, actions, RDP printers and auto-upgrade. It passes one XML node to each group's own
 * Serialize. Both constructors create every sub-object, so Serialize can call into them directly.
 * The one exception is Action, which UpdateNulls clears for the multi-session type and Serialize
 * therefore null-checks. DefObjType selects which default object this is. A null value is reported
 * as the multi-session type by GetDefaultType.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Processes.AVDProc;
using RASSerializeLib.Interfaces;
using System;
using System.Xml;

using AVDHostPoolProc = RASAdminEngine.Processes.AVDProc.AVDHostPoolProc;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDDefaultSettings : RASBaseGenericDefaultObj
    {
        [FormatTableView(0, 8)]
        public uint SiteId
        {
            get { return m_SiteId; }
            internal set { m_SiteId = value; }
        }
        [FormatTableView(1, 30)]
        public AVDHostPoolProc.AVDDefObjType? DefObjType { get; internal set; }
        public HostPoolAgentSettings Agent { get; internal set; }
        [FormatTableView(uint.MaxValue)]
        public UserProfile.UserProfileSettings UserProfile { get; internal set; }
        public AppPackagesAssigned AppPackagesAssigned { get; internal set; }
        /// <summary>
        /// Reads and writes through m_optimizationSettings.ImageOptimization, so this is valid only
        /// because both constructors create m_optimizationSettings.
        /// </summary>
        public ImagesOptimization.ImageOptimization Optimization {
            get { return m_optimizationSettings.ImageOptimization; }
            internal set { m_optimizationSettings.ImageOptimization = value; }
        }
        protected Optimization m_optimizationSettings { get; set; }
        public ActionSettings Action { get; internal set; }
        public RDPPrinterSettings RDPPrinter { get; internal set; }
        public AutoUpgradeSettings AutoUpgrade { get; internal set; }

        internal AVDInternalDefaultSettings m_AVDInternalDefaultSettings { get; set; }

        /// <summary>
        /// Leaves DefObjType null; GetDefaultType then reports AVDMultiSessionDefaultSettings, but
        /// UpdateNulls does not treat null as multi-session.
        /// </summary>
        public AVDDefaultSettings()
        {
            DefObjType = null;
            m_optimizationSettings = new Optimization();
            AppPackagesAssigned = new AppPackagesAssigned();
            UserProfile = new UserProfile.UserProfileSettings();
            RDPPrinter = new RDPPrinterSettings();
            Action = new ActionSettings();
            Agent = new HostPoolAgentSettings();
            AutoUpgrade = new AutoUpgradeSettings();
            m_AVDInternalDefaultSettings = new AVDInternalDefaultSettings();
        }
        /// <summary>
        /// Same setup as the parameterless constructor, but with an explicit DefObjType.
        /// </summary>
        public AVDDefaultSettings(AVDHostPoolProc.AVDDefObjType objType)
        {
            DefObjType = objType;
            m_optimizationSettings = new Optimization();
            AppPackagesAssigned = new AppPackagesAssigned();
            UserProfile = new UserProfile.UserProfileSettings();
            RDPPrinter = new RDPPrinterSettings();
            Action = new ActionSettings();
            Agent = new HostPoolAgentSettings();
            AutoUpgrade = new AutoUpgradeSettings();
            m_AVDInternalDefaultSettings = new AVDInternalDefaultSettings();
        }

        /// <summary>
        /// Only an explicit AVDMultiSessionDefaultSettings value clears Action and the optimization
        /// UWPApps. After that, Serialize skips Action, and any later code that reads Action must
        /// allow for null.
        /// </summary>
        internal override void UpdateNulls()
        {
            if (DefObjType == AVDHostPoolProc.AVDDefObjType.AVDMultiSessionDefaultSettings)
            {
                Action = null;
                Optimization.UWPApps = null;
            }
        }
        /// <summary>
        /// With a value set, returns the numeric value of DefObjType unchanged, so AVDDefObjType
        /// numbers are used directly as default-object type ids.
        /// </summary>
        internal override uint GetDefaultType()
        {
            if (!DefObjType.HasValue)
            {
                return (uint)RASDefaultObject.AVDMultiSessionDefaultSettings;
            }
            return (uint)DefObjType.Value;
        }

        internal override string GetObjectTableDesc()
        {
            return "AVD Default Settings";
        }
        /// <summary>
        /// Agent, UserProfile, AppPackagesAssigned, optimization, RDPPrinter and the internal
        /// settings all share parentNode. AutoUpgrade alone works on its own child node.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Agent.Serialize(bLoad, ref parentNode);
            UserProfile.Serialize(bLoad, ref parentNode);
            AppPackagesAssigned.Serialize(bLoad, ref parentNode);
            m_optimizationSettings.Serialize(bLoad, ref parentNode);
            if(Action != null)
                Action.Serialize(bLoad, ref parentNode);
            RDPPrinter.Serialize(bLoad, ref parentNode);
            // When parentNode has no AutoUpgrade child, AutoUpgrade is not serialized and keeps
            // the values it was constructed with.
            XmlNode upgradeNode = parentNode.SelectSingleNode("AutoUpgrade");
            if (upgradeNode != null)
                AutoUpgrade.Serialize(bLoad, ref upgradeNode);
            m_AVDInternalDefaultSettings.Serialize(bLoad, ref parentNode);
        }
    }
}
