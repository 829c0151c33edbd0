/*
 * Describes one Azure VM size offering. A single Serialize call carries ten properties, chosen by
 * bLoad, under keys that often differ from the property names. Two computed properties present
 * that data: VMSize as a display line and TempStorage as a whole-GiB view of the megabyte volume.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDVMSize:VirtualRASListObj
    {
        public AVDVMSize() {}

        public string VMSize
        {
            // Example: Name "Standard_X", VCPUs 4 and RAM "16" give "Standard_X: 4 vcpus, 16 GiB
            // memory"; RAM is a string, so it is printed as stored.
            get { return string.Format("{0}: {1} vcpus, {2} GiB memory", Name, VCPUs, RAM); }
            
        }

        public string Name { get; internal set; }
        public uint VCPUs { get; internal set; }

        public string RAM { get; internal set; }

        internal string Size { get; set; }
        
        internal string Offering { get; set; }

        internal string Family { get; set; }

        internal uint DataDisk { get; set; }

        internal string MaximumIOPS { get; set; }

        internal uint TempStorage 
        {
            get
            {
                // Integer division truncates, so 1536 MB reads back as 1 and anything below 1024
                // MB reads as 0.
                return MaxResourceVolumeMB / 1024;
            }
            set
            {
                // Stores in megabytes, so setting 2 makes MaxResourceVolumeMB 2048; only
                // MaxResourceVolumeMB is serialized, and TempStorage follows from it.
                MaxResourceVolumeMB = 1024 * value;
            }
        }

        internal BinaryChoice PremiumDiskSupport { get; set; }

        internal uint MaxResourceVolumeMB { get; set; }

        internal override uint GetDBTableID()
        {
            return 2019;
        }

        internal override string GetObjectTableDesc()
        {
            return "AVD VM Size";
        }
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Size = RASSerialize.Property(Size, bLoad, ref parentNode, "size");
            // Offering is kept under the key tier, and DataDisk and MaximumIOPS below use
            // MaxDataDiskCount and UncachedDiskIOPS.
            Offering = RASSerialize.Property(Offering, bLoad, ref parentNode, "tier");
            Family = RASSerialize.Property(Family, bLoad, ref parentNode, "family");
            VCPUs = RASSerialize.Property(VCPUs, bLoad, ref parentNode, "vCPUs");
            RAM = RASSerialize.Property(RAM, bLoad, ref parentNode, "MemoryGB");
            DataDisk = RASSerialize.Property(DataDisk, bLoad, ref parentNode, "MaxDataDiskCount");
            MaximumIOPS = RASSerialize.Property(MaximumIOPS, bLoad, ref parentNode, "UncachedDiskIOPS");
            MaxResourceVolumeMB = RASSerialize.Property(MaxResourceVolumeMB, bLoad, ref parentNode, "MaxResourceVolumeMB");
            PremiumDiskSupport = RASSerialize.Property(PremiumDiskSupport, bLoad, ref parentNode, "PremiumIO", false);
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "name");
        }
    }

}
