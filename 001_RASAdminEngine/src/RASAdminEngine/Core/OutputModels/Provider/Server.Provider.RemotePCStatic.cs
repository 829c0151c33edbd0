using System;
using Newtonsoft.Json;
using System.Xml;
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using System.Management.Automation;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using System.Diagnostics.CodeAnalysis;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    /// <summary>
    /// RemotePCStaticProvider Server
    /// </summary> 
    public class RemotePCStatic : RASBaseGenericObj
    {
        #region Public Properties

        /// <summary>
        /// Gets the Id
        /// </summary> 
        [FormatTableView(index: 0, width: 8)]
        public String Id { get; internal set; }

        /// <summary>
        /// Gets the Name
        /// </summary> 
        [FormatTableView(index: 1, width: 8)]
        public String Name { get; internal set; }

        /// <summary>
        /// Gets the MAC
        /// Range 00:50:56:00:00:00 to 00:50:56:3F:FF:FF
        /// </summary> 
        public String MAC { get; internal set; }

        /// <summary>
        /// Gets the Subnet
        /// </summary> 
        public String Subnet { get; internal set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary> 
        public RemotePCStatic() 
        {
        }

        /// <summary>
        /// Constructor
        /// </summary> 
        public RemotePCStatic(string name, string mac, string subnet="0.0.0.0")
        {
            // Each call makes a new uppercase GUID, so a lowercase "a1b2…" becomes "A1B2…". The
            // parameterless constructor leaves Id null for loading to fill.
            this.Id = Guid.NewGuid().ToString().ToUpper(System.Globalization.CultureInfo.CurrentCulture);
            this.Name = name;
            this.MAC = mac;
            this.Subnet = subnet;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Gets the object table description.
        /// </summary>
        /// <returns>Object table description.</returns>
        internal override string GetObjectTableDesc()
        {
            return NoTableDesc();
        }

        /// <summary>
        /// Serialization.
        /// </summary>
        /// <param name="bLoad">true if loading, false if storing.</param>
        /// <param name="parent">parent XML node.</param>
        internal override void Serialize(Boolean bLoad, ref XmlNode parent)
        {
            // These literal strings are the stored element names. Changing a string, unlike
            // renaming a property, stops existing data from being read.
            Id = Property(Id, bLoad, ref parent, "VDI_GUEST_OS_ID");
            Name = Property(Name, bLoad, ref parent, "VDI_GUEST_DISPLAY_NAME");
            MAC = Property(MAC, bLoad, ref parent, "VDI_GUEST_OS_VM_MAC");
            Subnet = Property(Subnet, bLoad, ref parent, "VDI_GUEST_SUBNET");
        }

        #endregion
    }
}
