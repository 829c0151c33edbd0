using System;
using System.Linq;
using System.Security.Cryptography;

using Microsoft.Win32;
using System.Xml;

using RASSerializeLib;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels.Template
{
    /// <summary>
    /// Client machine template subnet settings.
    /// </summary>
    public class Subnet : RASAdminEngine.Core.OutputModels.RASBaseGenericObj
    {
        /// <summary>
        /// Gets the subnet ID.
        /// </summary>
        public string SubnetId { get; internal set; } = null;

        /// <summary>
        /// Gets the subnet name.
        /// </summary>
        public string SubnetName { get; internal set; } = null;

        /// <summary>
        /// Chooses which XML tag pair Serialize uses. The parameterless constructor picks Azure.
        /// </summary>
        internal RASAdminEngine.Core.OutputModels.Template.SubnetType m_Type { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public Subnet()
        {
            m_Type = SubnetType.Azure;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type">Subnet type</param>
        internal Subnet(SubnetType type)
        {
            // Specifications passes NutanixPC here.
            m_Type = type;
        }

        /// <summary>
        /// Sends/Retrieves subnet settings to/from the appropriate XML tag(s).
        /// </summary>
        /// <param name="bLoad">If true, load the settings, otherwise save the settings</param>
        /// <param name="parentNode">XML node containing the settings</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Azure uses the VDI_AZURE_SUBNET_* tags and NutanixPC uses SubnetID and SubnetName.
            // Any other type throws NotSupportedException here rather than at construction.
            if (m_Type == SubnetType.Azure)
            {
                SubnetId = RASSerialize.Property<string>(SubnetId, bLoad, ref parentNode, "VDI_AZURE_SUBNET_ID", true);
                SubnetName = RASSerialize.Property<string>(SubnetName, bLoad, ref parentNode, "VDI_AZURE_SUBNET_NAME", true);
            }
            else if (m_Type == SubnetType.NutanixPC)
            {
                SubnetId = RASSerialize.Property<string>(SubnetId, bLoad, ref parentNode, "SubnetID", false);
                SubnetName = RASSerialize.Property<string>(SubnetName, bLoad, ref parentNode, "SubnetName", false);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Template - Subnet";
        }
    }
}
