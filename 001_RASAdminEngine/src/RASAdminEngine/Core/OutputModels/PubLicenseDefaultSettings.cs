/*
 * Holds the licensing defaults for publishing at one site and maps each to a short XML key in one
 * Serialize method used for load and save. SiteId reads and writes the inherited m_SiteId.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
	#region public class PubLicenseDefaultSettings
	public class PubLicenseDefaultSettings : RASBaseGenericObj
	{
        public uint SiteId
        {
            get { return m_SiteId; }
            internal set { m_SiteId = value; }
        }

		public bool DisableSessionSharing { get; internal set; }
		public bool OneInstancePerUser { get; internal set; }
		public uint ConCurrentLicenses { get; internal set; }
		public LimitNotify LicenseLimitNotify { get; internal set; }
		public bool ReplicateLicenseSettings { get; internal set; }

		internal override string GetObjectTableDesc()
		{
			return "Publishing default Settings";
		}

		/// <summary>
		/// Each property maps to its own key; for example, DisableSessionSharing uses "NoShare" and
		/// ConCurrentLicenses uses "LicenseLimit". Keep these keys if properties are renamed,
		/// because the keys decide what is read back.
		/// </summary>
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			this.DisableSessionSharing = RASSerialize.Property<bool>(this.DisableSessionSharing, bLoad, ref parentNode, "NoShare", true);
			this.OneInstancePerUser = RASSerialize.Property<bool>(this.OneInstancePerUser, bLoad, ref parentNode, "OneInstPerUrs", true);
			this.ConCurrentLicenses = RASSerialize.Property<uint>(this.ConCurrentLicenses, bLoad, ref parentNode, "LicenseLimit", true);
			this.LicenseLimitNotify = RASSerialize.Property<LimitNotify>(this.LicenseLimitNotify, bLoad, ref parentNode, "LimitNotify", true);
			this.ReplicateLicenseSettings = RASSerialize.Property<bool>(this.ReplicateLicenseSettings, bLoad, ref parentNode, "RepLicensing", true);
		}
	}

	#endregion public class PubLicenseDefaultSettings
}
