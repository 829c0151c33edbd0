/*
 * Licensing extra info: three exclusion states read from a LicExtraInfo child element, then summed
 * up in one semicolon-joined text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
    public class LicenseExtraInfo : RASBaseGenericObj
    {
        internal SessionExcludeState ExcludeDirectRDP { get; set; }
        internal SessionExcludeState ExcludeDirectRDPForVDI { get; set; }
        internal SessionExcludeState ExcludeTunnelled { get; set; }

        public string Information { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "RAS Licensing - Extra Info";
        }

        /// <summary>
        /// Builds Information from the states marked Valid. With DirectRDP and Tunnelled Valid it
        /// gives "ExcludeDirectRDP;ExcludeTunnelled", and with none Valid it gives "".
        /// </summary>
        internal void UpdateInformation()
        {
            List<string> includedInformation = new List<string>();

            if (ExcludeDirectRDP == SessionExcludeState.Valid)
                includedInformation.Add("ExcludeDirectRDP");
            if (ExcludeDirectRDPForVDI == SessionExcludeState.Valid)
                includedInformation.Add("ExcludeDirectRDPForVDI");
            if (ExcludeTunnelled == SessionExcludeState.Valid)
                includedInformation.Add("ExcludeTunnelled");

            this.Information = string.Join(";", includedInformation);
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            // Works on the LicExtraInfo child, not on parentNode itself.
            var node = parentNode.SelectSingleNode("LicExtraInfo");

            if (node == null)
                return; // License Extra info node is not part of response so exit without changing anything

            ExcludeDirectRDP = RASSerialize.Property<SessionExcludeState>(ExcludeDirectRDP, bLoad, ref node, "ExcludeDirectRDP");
            ExcludeDirectRDPForVDI = RASSerialize.Property<SessionExcludeState>(ExcludeDirectRDPForVDI, bLoad, ref node, "ExcludeDirectRDPForVDI");
            ExcludeTunnelled = RASSerialize.Property<SessionExcludeState>(ExcludeTunnelled, bLoad, ref node, "ExcludeTunnelled");
            // Rebuilt after serialization so that Information matches the states just handled.
            this.UpdateInformation();
        }
    }
}
