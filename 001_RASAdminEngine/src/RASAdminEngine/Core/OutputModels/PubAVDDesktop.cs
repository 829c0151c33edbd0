/*
 * Models a published desktop whose per-site settings add a host pool id and a static-assignment
 * flag to the shared desktop size fields. SerializePerSiteSett runs the base chain first and then
 * maps this class's own fields. On create it maps them on the zero-site node as well as the
 * current site node, and it finishes each pass by deriving DesktopSize.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
	#region public class PubAVDDesktop : PubDesktop
	public class PubAVDDesktop : PubDesktop
	{
        [FormatTableView(4, 12)]
		public uint AVDHostPoolID { get; internal set; }
        internal bool EnableStaticAssignmentToHost { get; set; }

        public PubAVDDesktop()
        {
            Type = RASPubObject.AVDDesktop;
        }
        internal override string GetObjectTableDesc()
		{
			return "Published Azure Virtual Desktop";
		}

		internal override void SerializePerSiteSett(bool bLoad, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, bool isCreate)
		{
			base.SerializePerSiteSett(bLoad, ref zeroSiteNode, ref currSiteNode, isCreate);
			// On create the zero-site node gets these fields too, so a new item has them there as
			// well as on its own site.
			if (isCreate)
				SerializePubAVDDesktopPerSiteSettings(bLoad, ref zeroSiteNode);

			SerializePubAVDDesktopPerSiteSettings(bLoad, ref currSiteNode);
		}

		private void SerializePubAVDDesktopPerSiteSettings(bool bLoad, ref XmlNode node)
		{
			// AVDHostPoolID is stored under the key "WorkspaceID" and EnableStaticAssignmentToHost
			// under "Prsistnt". Keep these keys if the properties are renamed, because the node
			// keys decide what is read.
			AVDHostPoolID = RASSerialize.Property<uint>(AVDHostPoolID, bLoad, ref node, "WorkspaceID", true);
			EnableStaticAssignmentToHost = RASSerialize.Property<bool>(EnableStaticAssignmentToHost, bLoad, ref node, "Prsistnt", true);
			AllowMultiMonitor = RASSerialize.Property<AllowMultiMonitor>(AllowMultiMonitor, bLoad, ref node, "AllowMultiMonitor", true);
			Height = RASSerialize.Property<uint>(Height, bLoad, ref node, "Height", true);
			Width = RASSerialize.Property<uint>(Width, bLoad, ref node, "Width", true);
			UseAvailableArea = RASSerialize.Property<bool>(UseAvailableArea, bLoad, ref node, "UseAvailableArea", true);
			// Derived last, from the Width, Height and UseAvailableArea values just serialized, so
			// on load it reflects the stored size.
			DesktopSize = RASAdminEngine.Core.Process.PubProcessHelper.TranslateToDesktopSize(Width, Height, UseAvailableArea);
		}
	}
	#endregion public class PubAVDDesktop : PubDesktop
}
