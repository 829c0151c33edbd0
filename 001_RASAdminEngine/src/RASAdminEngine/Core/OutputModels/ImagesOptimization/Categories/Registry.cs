namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using System;
    using System.Xml;

    /// <summary>
    /// Class Registry
    /// </summary>
    public class Registry : RASBaseGenericObj
    {
        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public UInt32 Id { get; internal set; }
        /// <summary>
        /// Gets the action.
        /// </summary>
        /// <value>The action.</value>
        public ActionType Action { get; internal set; }
        /// <summary>
        /// Gets the name of the registry.
        /// </summary>
        /// <value>The name of the registry.</value>
        public String RegistryName { get; internal set; }
        /// <summary>
        /// Gets the dword value.
        /// </summary>
        /// <value>The dword value.</value>
        public UInt32 DWORDValue { get; internal set; }
        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public String DisplayName { get; internal set; }
        /// <summary>
        /// Gets the type of the hive.
        /// </summary>
        /// <value>The type of the hive.</value>
        public HiveType HiveType { get; internal set; }
        /// <summary>
        /// Gets the path.
        /// </summary>
        /// <value>The path.</value>
        public String Path { get; internal set; }
        /// <summary>
        /// Gets the type of the reg.
        /// </summary>
        /// <value>The type of the reg.</value>
        public ValueType RegType { get; internal set; }
        /// <summary>
        /// Gets the string value.
        /// </summary>
        /// <value>The string value.</value>
        public String StringValue { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - Registry";
        }

        /// <summary>
        /// All nine fields are stored, including Id, so a loaded item keeps the id AddRegistry gave
        /// it. Registries must load m_LastId as well, or later adds could repeat an id.
        /// RegistryName is stored under CNName, and both DWORDValue and StringValue are stored
        /// whatever RegType holds.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Id = RASSerialize.Property(Id, bLoad, ref parentNode, XMLNodeName.CNID, true);
            Action = RASSerialize.Property(Action, bLoad, ref parentNode, XMLNodeName.CNAction, true);
            RegistryName = RASSerialize.Property(RegistryName, bLoad, ref parentNode, XMLNodeName.CNName, true);
            DWORDValue = RASSerialize.Property(DWORDValue, bLoad, ref parentNode, XMLNodeName.CNDWORDValue, true);
            DisplayName = RASSerialize.Property(DisplayName, bLoad, ref parentNode, XMLNodeName.CNDisplayName, true);
            HiveType = RASSerialize.Property(HiveType, bLoad, ref parentNode, XMLNodeName.CNHive, true);
            Path = RASSerialize.Property(Path, bLoad, ref parentNode, XMLNodeName.CNPath, true);
            RegType = RASSerialize.Property(RegType, bLoad, ref parentNode, XMLNodeName.CNRegType, true);
            StringValue = RASSerialize.Property(StringValue, bLoad, ref parentNode, XMLNodeName.CNStrValue, true);
        }
    }
}
