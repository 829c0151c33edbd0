using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Core.Process
{
    /// <summary>
    /// Represents an installed application that can be published
    /// </summary>
    /// <seealso cref="RASAdminEngine.Core.OutputModels.RASSerilazableObj" />
    public class InstalledApp : RASBaseGenericObj
    {
        /// <summary>
        /// Gets a value indicating whether this <see cref="InstalledApp"/> is checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if checked; otherwise, <c>false</c>.
        /// </value>
        public bool Checked { get; internal set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Gets the directory.
        /// </summary>
        /// <value>
        /// The directory.
        /// </value>
        public uint Directory { get; internal set; }

        /// <summary>
        /// Gets the flags.
        /// </summary>
        /// <value>
        /// The flags.
        /// </value>
        public uint Flags { get; internal set; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; internal set; }

        /// <summary>
        /// Gets the original path.
        /// </summary>
        /// <value>
        /// The original path.
        /// </value>
        public string OriginalPath { get; internal set; }

        /// <summary>
        /// Gets the PNG icon.
        /// </summary>
        /// <value>
        /// The PNG icon.
        /// </value>
        public byte[] PNGIcon { get; internal set; }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        public string Parameters { get; internal set; }

        /// <summary>
        /// Gets the per-server attributes.
        /// </summary>
        /// <value>
        /// The per-server attributes.
        /// </value>
        public List<PubAppAttr> PerServerAttr { get; internal set; }

        /// <summary>
        /// Gets the target.
        /// </summary>
        /// <value>
        /// The target.
        /// </value>
        public string Target { get; internal set; }

        /// <summary>
        /// Gets the w folder.
        /// </summary>
        /// <value>
        /// The w folder.
        /// </value>
        public string WFolder { get; internal set; }

        /// <summary>
        /// Gets the children.
        /// </summary>
        /// <value>
        /// The children.
        /// </value>
        public List<InstalledApp> Children { get; internal set; }

        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public byte[] IconBase64 { get; internal set; }

        /// <summary>
        /// Gets the size of the icon.
        /// </summary>
        /// <value>
        /// The size of the icon.
        /// </value>
        public uint IconSize { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="InstalledApp"/> class.
        /// </summary>
        public InstalledApp()
        {
            // Both lists start empty so loading has a target and the properties are non-null after
            // construction.
            PerServerAttr = new List<PubAppAttr>();
            Children = new List<InstalledApp>();
        }

        #region Overrides of RASSerilazableObj

        /// <summary>
        /// Serializes from XML format.
        /// </summary>
        /// <param name="bLoad">if set to <c>true</c> [b load].</param>
        /// <param name="parentNode">The parent node.</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The per-thread CreateXmlNode flag is set at entry and cleared at exit whatever its
            // earlier value, so a caller's setting is not restored afterwards.
            Thread.SetData(Thread.GetNamedDataSlot("CreateXmlNode"), true);

            Checked = RASSerialize.Property(Checked, bLoad, ref parentNode, "Checked");
            // Several XML names differ from the property names: Description is "Desc", Parameters
            // "Param", PNGIcon "PNG" and IconBase64 "Icon".
            Description = RASSerialize.Property(Description, bLoad, ref parentNode, "Desc");
            Directory = RASSerialize.Property(Directory, bLoad, ref parentNode, "Directory");
            Flags = RASSerialize.Property(Flags, bLoad, ref parentNode, "Flags");
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name");
            OriginalPath = RASSerialize.Property(OriginalPath, bLoad, ref parentNode, "OriginalPath");
            PNGIcon = RASSerialize.Property(PNGIcon, bLoad, ref parentNode, "PNG", false);
            Parameters = RASSerialize.Property(Parameters, bLoad, ref parentNode, "Param", false);
            Target = RASSerialize.Property(Target, bLoad, ref parentNode, "Target");
            WFolder = RASSerialize.Property(WFolder, bLoad, ref parentNode, "WFolder");
            IconBase64 = RASSerialize.Property(IconBase64, bLoad, ref parentNode, "Icon", false);            
            IconSize = RASSerialize.Property(IconSize, bLoad, ref parentNode, "IconSize", false);
           
            // The lists come last because each nested Serialize clears the flag on exit; any
            // property handled after them would run with the flag off.
            RASSerialize.List(PerServerAttr, bLoad, ref parentNode, "SrvAtt/SrvAtt0000", 1, false);
            // Child0 is the first of the indexed names AddNewInstalledApps writes (Child0, Child1,
            // ...).
            RASSerialize.List(Children, bLoad, ref parentNode, "Children/Child0", 0, false);

            Thread.SetData(Thread.GetNamedDataSlot("CreateXmlNode"), false);
        }

        #endregion

        internal override string GetObjectTableDesc()
        {
            return "Installed Application";
        }
    }
}
