/*
 * Models a published PC desktop whose per-site settings add a PC id to the shared desktop size
 * fields. It follows the same pattern as the AVD desktop: base fields first, and the zero-site
 * node as well on create.
 */
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
	#region public class PubPCDesktop : PubDesktop
	public class PubPCDesktop : PubDesktop
	{
        internal UInt32 PCID { get; set; }

        public PubPCDesktop()
        {
            Type = RASPubObject.PCDesktop;
        }
        internal override string GetObjectTableDesc()
		{
			return "Published PC Desktop";
		}

		internal override void SerializePerSiteSett(bool bLoad, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, bool isCreate)
		{
			// Base per-site settings are serialized before this class's own fields on each node
			// handled.
			base.SerializePerSiteSett(bLoad, ref zeroSiteNode, ref currSiteNode, isCreate);
			if (isCreate)
				SerializePubPCDesktopPerSiteSettings(bLoad, ref zeroSiteNode);

			SerializePubPCDesktopPerSiteSettings(bLoad, ref currSiteNode);
		}

		private void SerializePubPCDesktopPerSiteSettings(bool bLoad, ref XmlNode node)
		{
			PCID = RASSerialize.Property<UInt32>(PCID, bLoad, ref node, "PCID", true);
			AllowMultiMonitor = RASSerialize.Property<AllowMultiMonitor>(AllowMultiMonitor, bLoad, ref node, "AllowMultiMonitor", true);
			Height = RASSerialize.Property<UInt32>(Height, bLoad, ref node, "Height", true);
			Width = RASSerialize.Property<UInt32>(Width, bLoad, ref node, "Width", true);
			UseAvailableArea = RASSerialize.Property<bool>(UseAvailableArea, bLoad, ref node, "UseAvailableArea", true);
			// Derived last, from the Width, Height and UseAvailableArea values just serialized.
			DesktopSize = RASAdminEngine.Core.Process.PubProcessHelper.TranslateToDesktopSize(Width, Height, UseAvailableArea);
		}
	}
	#endregion public class PubPCDesktop : PubDesktop
}
