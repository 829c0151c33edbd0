using RASSerializeLib;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// RAS Server Info 
    /// </summary>
    public abstract class ServerStatusInfo : RASServerAgentInfo
    {
        /// <summary>
        /// Server CPU Loading (0-100), -1 if we do not have a value
        /// </summary>
        public uint CPULoad
        {
            get;
            internal set;
        }

        /// <summary>
        /// Memory usage 0-100%
        /// </summary>
        public uint MemLoad
        {
            get; internal set;
        }

        /// <summary>
        /// App Node disk read in bytes / sec
        /// </summary>
        public uint DiskRead
        {
            get; internal set;
        }

        /// <summary>
        /// App Node disk write in bytes / sec
        /// </summary>
        public uint DiskWrite
        {
            get; internal set;
        }

        /// <summary>
        /// Node Enabled status, whether node is enabled or not
        /// </summary>
        public bool Enabled
        {
            // Defaults to true. A record that is unverified or has no ServerEnabled value reads as
            // enabled.
            get; internal set;
        } = true;

        /// <summary>
        /// Serializing to XML of the object to load to Database or Serializing from XML from Database
        /// </summary>
        /// <param name="bLoad"> Load from Datbase or Serialized to Database</param>
        /// <param name="parentNode">XML of Object</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The base part always runs, even when m_Verified is false.
            base.Serialize(bLoad, ref parentNode);

            // Without m_Verified, none of the status fields below are read or written, so they
            // keep their previous or default values.
            if(m_Verified)
            {
                // Site entries carry no load or disk figures. For them, CPU, memory and disk stay
                // at 0 after loading.
                if (ServerType != RASServerType.Site)
                {
                    CPULoad = RASSerialize.Property(CPULoad, bLoad, ref parentNode, XML_F.CPULoad, false);
                    MemLoad = RASSerialize.Property(MemLoad, bLoad, ref parentNode, XML_F.MemLoad, false);
                    DiskRead = RASSerialize.Property(DiskRead, bLoad, ref parentNode, XML_F.DiskRead, false);
                    DiskWrite = RASSerialize.Property(DiskWrite, bLoad, ref parentNode, XML_F.DiskWrite, false);
                }

                // Enabled is handled for every verified server type, Site included.
                Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, XML_F.ServerEnabled, false);
            }
        }
    }
}
