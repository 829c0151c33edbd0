/*
 * A vCenter datastore with an ID, name, status, type and disk space figures. Serialize reads the
 * raw megabyte counts and turns them into readable GB or TB strings.
 */
using System.Xml;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
	public class VCenterDatastore : RASBaseGenericObj
	{
		[FormatTableView((uint)TableViewProperties.Id, 12)]
		public string Id { get; internal set; }

		[FormatTableView((uint)TableViewProperties.Name, 18)]
		public string Name { get; internal set; }

		internal DatastoreStatus Status { get; set; }

		[FormatTableView((uint)TableViewProperties.DatastoreType, 18)]
		public DatastoreType Type { get; internal set; }

		[FormatTableView((uint)TableViewProperties.DatastoreCapacity, 12)]
		public string Capacity { get; internal set; }

		public string FreeSpace { get; internal set; }

		internal override string GetObjectTableDesc()
		{
			return "VCenter Datastore";
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			Id = RASSerialize.Property(Id, bLoad, ref parentNode, "Id");
			Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name");
			Status = RASSerialize.Property(Status, bLoad, ref parentNode, "Status");
			Type = RASSerialize.Property(Type, bLoad, ref parentNode, "Type");
            // Type is serialized first because it decides the last argument for the capacity
            // field, and that argument differs for vSAN datastores.
            Capacity = GetSpaceInGB(RASSerialize.Property(Capacity, bLoad, ref parentNode, "TotalDiskSpaceMb", Type != DatastoreType.vSAN));
			FreeSpace = GetSpaceInGB(RASSerialize.Property(FreeSpace, bLoad, ref parentNode, "FreeDiskSpaceMb"));
		}

		private string GetSpaceInGB(string space)
        {
			// An empty or missing value is shown as Unknown.
			if(string.IsNullOrEmpty(space))
            {
				return "Unknown";
            }
            else
            {
				// Text that does not parse leaves the value at 0, which gives "0.00 GB".
				double.TryParse(space, out var spaceInMB);

				double convertValue = 1024;
				// The TB step is 1024 × 1000 MB. So 2,048,000 MB gives 2.00 TB, while 512,000 MB
				// stays below the step and gives 500.00 GB.
				if(spaceInMB > convertValue * 1000)
                {
					double spaceInTB = spaceInMB / (convertValue * 1000);
					return $"{spaceInTB:F2} TB";
				}

				double spaceInGB = spaceInMB / convertValue;
				return $"{spaceInGB:F2} GB";
			}
		}
	}
}
