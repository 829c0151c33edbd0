/*
 * Holds maintenance messages with inherit and replicate flags, using the same node keys as
 * PubItem's per-site maintenance settings.
 */
using System.Xml;

using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels
{
	#region public class PubMaintenanceSettings
	public class PubMaintenanceSettings : RASBaseGenericObj
	{
		public MaintenanceMessages Messages { get; internal set; }
		public bool Inherit { get; internal set; }
		public bool Replicate { get; internal set; }

		/// <summary>
		/// Messages is created here because Serialize calls into it directly.
		/// </summary>
		public PubMaintenanceSettings()
		{
			Messages = new MaintenanceMessages();
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			Messages.Serialize(bLoad, ref parentNode);
			Replicate = RASSerialize.Property<bool>(Replicate, bLoad, ref parentNode, "RepMaintenance", true);
			Inherit = RASSerialize.Property<bool>(Inherit, bLoad, ref parentNode, "InheritMaintenance", true);
		}

		internal override string GetObjectTableDesc()
		{
			return NoTableDesc();
		}
	}
	#endregion public class PubMaintenanceSettings
}
