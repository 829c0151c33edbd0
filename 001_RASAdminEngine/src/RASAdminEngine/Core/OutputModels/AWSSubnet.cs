/*
 * Describes one AWS subnet as a read-only output model: its ID, name, IPv4 CIDR block and
 * availability zone. Setters are internal, and Serialize maps the four values to XML child
 * elements in a fixed order. The FormatTableView attributes give table columns 0 to 3 with their
 * widths.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
	public class AWSSubnet : RASBaseGenericObj
	{
		#region Properties

		/// <summary>
		/// Subnet identifier.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(0, 18)]
		public string Id { get; internal set; }

		/// <summary>
		/// Name.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(1, 24)]
		public string Name { get; internal set; }

		/// <summary>
		/// Four-part dotted decimal address for IP-v4 Classless Inter-Domain Routing (CIDR).
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(2, 18)]
		public string IPv4CIDR { get; internal set; }

		/// <summary>
		/// Availability zone.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(3, 18)]
		public string AvailabilityZone { get; internal set; }

		#endregion

		#region TestSerialize.ITestSerializable implemeentation
		internal override string GetObjectTableDesc() { return "AWS Subnet"; }
		#endregion

		#region RASSerializeLib.ISerialize implemeentation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			// Id uses the element "SubnetID" and IPv4CIDR uses "IPV4Cidr". The XML names are fixed
			// strings, so renaming a property does not change the stored format.
			Id = RASSerialize.Property(Id, bLoad, ref parentNode, "SubnetID");
			Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name");
			IPv4CIDR = RASSerialize.Property(IPv4CIDR, bLoad, ref parentNode, "IPV4Cidr");
			AvailabilityZone = RASSerialize.Property(AvailabilityZone, bLoad, ref parentNode, "AvailabilityZone");
		}
		#endregion
	}
}
