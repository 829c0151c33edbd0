/*
 * Describes a virtual machine by resource ID, type, license type and location. It has a
 * parameterless constructor for Entity Framework materialization, a value constructor, and a copy
 * constructor that delegates to the value constructor. IsAHB checks the license type against two
 * Windows values.
 */
using System;
using CostInsights.Domain.Attributes;

namespace CostInsights.Domain.Aggregates.AzureAggregate
{
	public class VMData
	{
		[AzureResourceId]
		public string ResourceId { get; set; }
		public string VMType { get; set; }
		public string LicenseType { get; set; }
		public string Location { get; set; }

		public VMData()
		{
			// for EF materialization
		}

#nullable enable
		/// <summary>
		/// Only licenseType is declared nullable; a null or empty license makes IsAHB return false.
		/// </summary>
		public VMData(
			string resourceId,
			string vmType,
			string? licenseType,
			string location)
#nullable restore
		{
			ResourceId = resourceId;
			VMType = vmType;
			LicenseType = licenseType;
			Location = location;
		}

		/// <summary>
		/// Copies the four string references; a null argument throws NullReferenceException before
		/// the delegated constructor runs.
		/// </summary>
		public VMData(VMData vmData)
			: this(vmData.ResourceId, vmData.VMType, vmData.LicenseType, vmData.Location)
		{
		}

		/// <summary>
		/// The comparison ignores case, so "windows_server" returns true, while null, empty or any
		/// other string returns false.
		/// </summary>
		public bool IsAHB()
		{
			return !string.IsNullOrEmpty(LicenseType) && (
				LicenseType.Equals("Windows_Client", StringComparison.OrdinalIgnoreCase) ||
				LicenseType.Equals("Windows_Server", StringComparison.OrdinalIgnoreCase)
				);
		}
	}
}
