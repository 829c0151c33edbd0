using System.Xml;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    /// <summary>
    /// Class describe AVD Workspace properties. AVD Workspace is grouping structure for AVD Host Pools.
    /// </summary>
    public class AVDWorkspace : RASListObj
    {
        /// <summary>
        /// Object ID on the RAS
        /// </summary>
        [FormatTableView(5, 8)]
        public uint ProviderId { get; internal set; }

        /// <summary>
        /// Workspace name 
        /// </summary>
        [FormatTableView(2, 24)]
        public string Name { 
            get { return GetObjectName(); }
            internal set { SetObjectName(value); }
        }

        /// <summary>
        /// Determine if User can place connections through Workspaces.
        /// </summary>
        [FormatTableView(4, 8)]
        public bool Enabled { get; internal set; }

        /// <summary>
        /// Workspace Friendly name displayed in Client session manager
        /// </summary>
        [FormatTableView(3, 24)]
        public string FriendlyName { get; internal set; }

        /// <summary>
        /// Workspace Description
        /// </summary>
        [FormatTableView(4, 24)]
        public string Description { get; internal set; }

        /// <summary>
        /// Workspace Resource Group 
        /// </summary>
        public string ResourceGroup { get; internal set; }

        /// <summary>
        /// AVD Host Pool location geo-location.
        /// </summary>
        public string Location { get; internal set; }

        /// <summary>
        /// Azure Workspace identified ( GUID format [.8][.4][.4][.4][.12] )
        /// </summary>
        [FormatTableView(6, 12)]
        public string AzureId { get; internal set; }

        /// <summary>
        /// This is a separate identifier from AzureId, stored under "ObjectID" rather than
        /// "AzureID".
        /// </summary>
        internal string AzureObjId { get; set; }

        internal AVDInternalStatus AVDInternalStatus { get; set; }

        /// <summary>
        /// Workspace default constructor
        /// </summary>
        public AVDWorkspace():base()
        {
            // The status object is created here so that Serialize can always call into it without
            // a null check.
            AVDInternalStatus = new AVDInternalStatus();
        }

        internal override uint GetDBTableID()
        {
            return 87;
        }

        internal override string GetObjectTableDesc()
        {
            return "AVD Workspace";
        }
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }
        /// <summary>
        /// ProviderID and the internal status sit on the parent node. Every Azure-side field is
        /// read from or written to its "Azure" child node.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            ProviderId = RASSerialize.Property(ProviderId, bLoad, ref parentNode, "ProviderID");
            // All the calls that take azRoot depend on this lookup, which is done once per
            // Serialize.
            var azRoot = parentNode.SelectSingleNode("Azure");
            AzureObjId = RASSerialize.Property(AzureObjId, bLoad, ref azRoot, "ObjectID");
            // Name goes through the base object name, so loading it also sets what GetObjectName
            // returns.
            Name = RASSerialize.Property(Name, bLoad, ref azRoot, "name");
            Enabled = RASSerialize.Property(Enabled, bLoad, ref azRoot, "Enabled");
            Description = RASSerialize.Property(Description, bLoad, ref azRoot, "description");
            FriendlyName = RASSerialize.Property(FriendlyName, bLoad, ref azRoot, "friendlyName");
            ResourceGroup = RASSerialize.Property(ResourceGroup, bLoad, ref azRoot, "resourcegroups");
            Location = RASSerialize.Property(Location, bLoad, ref azRoot, "location");
            AzureId = RASSerialize.Property(AzureId, bLoad, ref azRoot, "AzureID");
            
            // The status goes to the parent node, not to the Azure node.
            AVDInternalStatus.Serialize(bLoad, ref parentNode);
        }
    }
}
