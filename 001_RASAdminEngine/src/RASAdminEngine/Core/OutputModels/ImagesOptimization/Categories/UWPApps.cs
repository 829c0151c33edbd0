namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using RASAdminEngine.Core.Exceptions;
    using System;
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// Class UWPApps
    /// </summary>
    public class UWPApps : RASBaseGenericObj
    {
        /// <summary>
        /// Gets all except.
        /// </summary>
        /// <value>All except.</value>
        public List<String> AllExcept { get; internal set; }
        /// <summary>
        /// Gets the following PKGS.
        /// </summary>
        /// <value>The following PKGS.</value>
        public List<String> FollowingPkgs { get; internal set; }
        /// <summary>
        /// Gets the type of the remove.
        /// </summary>
        /// <value>The type of the remove.</value>
        public RemoveType RemoveType { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UWPApps"/> class.
        /// </summary>
        public UWPApps()
        {
            // Created here because Serialize passes these lists to CSVList without assigning the
            // result back.
            AllExcept = new List<string>();
            FollowingPkgs = new List<string>();
        }

        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - UWPApps";
        }

        /// <summary>
        /// If CNUWPApps is missing, both lists stay as they are and RemoveType keeps its value. The
        /// package lists are comma-separated, so a name containing a comma would come back as two
        /// entries.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            XmlNode uwpAppsNode = parentNode.SelectSingleNode(XMLNodeName.CNUWPApps);
            if (uwpAppsNode != null)
            {
                RASSerialize.CSVList(AllExcept, bLoad, ref uwpAppsNode, XMLNodeName.CNAllExcept, ',');
                RASSerialize.CSVList(FollowingPkgs, bLoad, ref uwpAppsNode, XMLNodeName.CNFollowingPkgs, ',');
                RemoveType = RASSerialize.Property(RemoveType, bLoad, ref uwpAppsNode, XMLNodeName.CNRemoveType, true);
            }
        }
    }
}
