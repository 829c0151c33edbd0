/*
 * General VDI settings: the host assignment type with its counter, and the timeout for removing
 * unused personal hosts. The timeout is read from the given node, and the assignment fields from
 * its VDIDefaultSettings child.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
	public class VDIGeneralSettings : RASBaseGenericObj
	{
		[FormatTableView((uint)TableViewProperties.HostAssignmentType, 18)]
		public HostAssignmentType AssignmentType { get; internal set; }

		/// <summary>
		/// Gets or sets the timeout until personalized hosts that are not used are removed.
		/// </summary>
		public uint AutoRemovePersIfNotUsedAfterSec { get; internal set; }

		internal uint AssignmentTypeCounter { get; set; }

		public VDIGeneralSettings() : base()
		{
			// 86400 seconds is 24 hours, the value held before any load.
			AutoRemovePersIfNotUsedAfterSec = 86400;
		}

		internal override string GetObjectTableDesc()
		{
			return "VDI General Settings";
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			AutoRemovePersIfNotUsedAfterSec = RASSerialize.Property(AutoRemovePersIfNotUsedAfterSec, bLoad, ref parentNode, "PersTime");

			XmlNode root1 = parentNode.SelectSingleNode("VDIDefaultSettings");
			// When that child is missing, the assignment fields keep their current values.
			if (root1 != null)
			{
				AssignmentType = RASSerialize.Property(AssignmentType, bLoad, ref root1, "DesktopAssignType");
				AssignmentTypeCounter = RASSerialize.Property(AssignmentTypeCounter, bLoad, ref root1, "DesktopAssignCounter");
			}
		}
	}
}
