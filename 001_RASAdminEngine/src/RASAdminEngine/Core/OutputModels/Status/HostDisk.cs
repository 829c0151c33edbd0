/*
 * Describes one VM disk as read from an XML node: name, optimization state, storage type,
 * location, resource group, OS-disk flag, LUN, size in GB and original storage type. It also holds
 * the items listed under DiskManagedBy. That list stays internal and is exposed only as its count,
 * through Shared.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Status
{
    public class HostDisk : RASBaseGenericMapObj
    {
        public string Name { get; set; }

        public DiskCostOptimizationState OptimizationStatus { get; set; }

        public HostDiskType Type { get; set; }

        public string Location { get; set; }

        public string ResourceGroup { get; set; }

        public BinaryResponse OperatingSystem { get; set; }

        /// <summary>
        /// Computed on each read from m_ManagedBy. A disk with two DiskManagedBy items reports 2;
        /// one without the element reports 0.
        /// </summary>
        public uint Shared { get { return (uint)m_ManagedBy.Count(); } }

        public uint LogicalUnitNumber { get; set; }

        public uint Size { get; set; }

        // Properties used during SerializeXML only, not part of the object
        internal string m_AzureId { get { return base.m_Id; } set { base.m_Id = value; } }

        internal HostDiskType m_OriginalType { get; set; }

        internal List<string> m_ManagedBy { get; set; }

        public HostDisk()
        {
            // Created here so that Shared and the list load never meet a null list.
            m_ManagedBy = new List<string>();
        }

        internal override string GetObjectTableDesc() => "VM Disk";

        /// <summary>
        /// Every field is passed true as the load flag, whatever bLoad holds. The disk is therefore
        /// only filled from the node, after the base map fields.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            Name = RASSerialize.Property(Name, true, ref parentNode, "DiskName");
            OptimizationStatus = RASSerialize.Property(OptimizationStatus, true, ref parentNode, "DiskOptimizationState");
            Type = RASSerialize.Property(Type, true, ref parentNode, "DiskStorageType");
            Location = RASSerialize.Property(Location, true, ref parentNode, "DiskLocation");
            ResourceGroup = RASSerialize.Property(ResourceGroup, true, ref parentNode, "DiskResourceGroup");
            OperatingSystem = RASSerialize.Property(OperatingSystem, true, ref parentNode, "IsOsDisk");
            LogicalUnitNumber = RASSerialize.Property(LogicalUnitNumber, true, ref parentNode, "DiskLUN");
            Size = RASSerialize.Property(Size, true, ref parentNode, "DiskSizeGB");
            m_OriginalType = RASSerialize.Property(m_OriginalType, true, ref parentNode, "DiskOriginalStorageType");

            // DiskManagedBy is optional. When it is missing, m_ManagedBy keeps what it held, which
            // is empty for a new disk.
            XmlNode list = parentNode.SelectSingleNode("DiskManagedBy");
            if (list != null)
                RASSerialize.List(m_ManagedBy, true, ref list, "item_0");
        }
    }
}
