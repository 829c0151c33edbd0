/*
 * Default VDI settings for a site, grouped into nested settings objects that each serialize their
 * own part. Serialize picks a root node: the VDIDefaultSettings child when present, and the given
 * node otherwise. It then passes either that root or the original node to each section.
 * Auto-upgrade settings are handled only when an AutoUpgrade element exists under the root.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.UserProfile;
using System;
using System.Xml;
using RASSerializeLib.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;

namespace RASAdminEngine.Core.OutputModels
{
	public class VDIDefaultSettings : RASBaseGenericListObj
	{
		#region Properties

		[FormatTableView((uint)TableViewProperties.SiteId, 6)]
		public uint SiteId
		{
			get { return m_SiteId; }
			internal set { m_SiteId = value; }
		}

        [FormatTableView(UInt32.MaxValue, 0)]
        public VDIGeneralSettings General { get; internal set; }

        [FormatTableView(UInt32.MaxValue, 0)]
		public UserProfileSettings UserProfile { get; internal set; }
		public AppPackagesAssigned AppPackagesAssigned { get; internal set; }

        /// <summary>
        /// Reads and writes go through the Optimization wrapper, which is the object that gets
        /// serialized.
        /// </summary>
        public ImageOptimization Optimization
        {
            get { return m_optimizationSettings.ImageOptimization; }

            internal set { m_optimizationSettings.ImageOptimization = value; }
        }

        protected Optimization m_optimizationSettings { get; set; }

        [FormatTableView(UInt32.MaxValue, 0)]
        public ActionSettings Action { get; internal set; }

        public VDISecuritySettings Security { get; internal set; }

        public AgentSettings Agent { get; internal set; }

        public RDPPrinterSettings RDPPrinter { get; internal set; }

        public AutoUpgradeSettings AutoUpgrade { get; internal set; }

        #endregion

        #region Constructor

        /// <summary>
        /// All sections are created here because Serialize calls each one without a null check.
        /// </summary>
        public VDIDefaultSettings() : base()
		{
            General = new VDIGeneralSettings();
            UserProfile = new UserProfileSettings();
            AppPackagesAssigned = new AppPackagesAssigned();
            m_optimizationSettings = new Optimization();
            Action = new ActionSettings();
            Security = new VDISecuritySettings();
            Agent = new AgentSettings(true);
            RDPPrinter = new RDPPrinterSettings();
            AutoUpgrade = new AutoUpgradeSettings();
		}

        #endregion

        #region Override methods

        internal override uint GetDBTableID()
        {
            return (uint)RASObject.VDI;
        }

        internal override string GetObjectTableDesc()
		{
			return "VDI Default Settings";
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			// On an outer node without that child, every section works on the same node.
			XmlNode root1 = parentNode.SelectSingleNode("VDIDefaultSettings");
			if (root1 == null)
				root1 = parentNode;

			// General, Action and Security receive the outer node, not root1. General looks up the
			// VDIDefaultSettings child on its own.
			General.Serialize(bLoad, ref parentNode);
			UserProfile.Serialize(bLoad, ref root1);
			AppPackagesAssigned.Serialize(bLoad, ref root1);
            m_optimizationSettings.Serialize(bLoad, ref root1);
            Action.Serialize(bLoad, ref parentNode);
            Security.Serialize(bLoad, ref parentNode);
			Agent.Serialize(bLoad, ref root1);
			RDPPrinter.Serialize(bLoad, ref root1);
			
			// Without the AutoUpgrade element, AutoUpgrade keeps the values set by its
			// constructor.
			XmlNode node = root1.SelectSingleNode("AutoUpgrade");
			if(node != null)
				AutoUpgrade.Serialize(bLoad, ref node);
		}

		#endregion
	}
}
