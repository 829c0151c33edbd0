/*
 * Holds a site's default settings for the AVD features object, namely the enabled flag, the client
 * feature set and the replicate flag, and moves them to and from XML through one Serialize method
 * whose bLoad flag selects the direction. The object reports the AVDFeatures code from
 * GetDefaultType. The FormatTableView attributes set the column order and width when it is shown
 * as a table.
 */
using RASSerializeLib;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
	public class AVDFeaturesSettings : RASBaseGenericDefaultObj
	{
		#region Properties
		/// <summary>
		/// Site ID. A value of zero (0) indicates the default site.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(0, 6)]
		public uint SiteId
		{
			// SiteId is backed by the inherited m_SiteId field, and Serialize below neither reads
			// nor writes it.
			get { return m_SiteId; }
			internal set { m_SiteId = value; }
		}

		/// <summary>
		/// The enabled setting.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(1, 6)]
		public bool Enabled { get; internal set; }

		/// <summary>
		/// Client feature set.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(2, 24)]
		public ClientFeatureSetType ClientFeatureSet { get; internal set; }

		/// <summary>
		/// Replicate to servers.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(3, 6)]
		public bool Replicate { get; internal set; }

		#endregion

		#region Constructor
		public AVDFeaturesSettings() : base()
		{
		}
		#endregion // Constructor

		#region Interfaces.IListeners implementation
		internal override uint GetDefaultType() { return (uint)RASDefaultObject.AVDFeatures; }
		#endregion

		#region TestSerialize.ITestSerializable implemeentation
		internal override string GetObjectTableDesc() { return "AVD Features Settings"; }
		#endregion

		#region RASSerializeLib.ISerialize implemeentation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			// Enabled is stored under the element name "Enable", not "Enabled", so the XML name
			// must stay as it is even if the property is renamed.
			Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enable");
			ClientFeatureSet = RASSerialize.Property(ClientFeatureSet, bLoad, ref parentNode, "ClientFeatureSet");
			Replicate = RASSerialize.Property(Replicate, bLoad, ref parentNode, "Replicate");
		}
		#endregion
	}
}
