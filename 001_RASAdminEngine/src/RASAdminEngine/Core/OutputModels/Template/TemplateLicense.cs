using System;
using System.Collections.Generic;
using System.Linq;


using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.Template
{
    /// <summary>
    /// Client machine template license settings.
    /// </summary>
    public class TemplateLicense : RASAdminEngine.Core.OutputModels.RASBaseGenericObj
    {
        /// <summary>
        /// Gets the type of license key (Individual, MAK or KMS).
        /// </summary>
        [FormatTableView(FormatKey = TableViewEnum.FormatA, Width = 18)]
        public LicenseKeyType LicenseKeyType { get; internal set; }

        /// <summary>
        /// Gets the list of license keys.
        /// </summary>
        public List<RASAdminEngine.Core.OutputModels.Template.TemplateLicenseKey> Keys { get; internal set; } = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TemplateLicense()
        {
            // Keys starts as an empty list so RASSerialize.List has a list to fill on load.
            Keys = new List<TemplateLicenseKey>();
        }

        /// <summary>
        /// Used as the console "--output table" format header.
        /// </summary>
        /// <returns>Object name</returns>
        internal override string GetObjectTableDesc()
        {
            return "RAS Template - License";
        }

        /// <summary>
        /// Sends/Retrieves license to/from the appropriate XML tag(s).
        /// </summary>
        /// <param name="bLoad">If true, load the settings, otherwise save the settings</param>
        /// <param name="parentNode">XML node containing the settings</param>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            // All license data lives under SysPrep. Without that child nothing is loaded or saved,
            // so LicenseKeyType keeps its current value and Keys keeps its current contents.
            System.Xml.XmlNode subnode = parentNode.SelectSingleNode("SysPrep");
            if (subnode != null)
            {
                LicenseKeyType = RASSerialize.Property(LicenseKeyType, bLoad, ref subnode, "IsMAK", true);
                
                RASSerialize.List(Keys, bLoad, ref subnode, "LicKeys/item_0000", 1);
            }
        }
    }

    /// <summary>
    /// Client machine template license keys settings.
    /// </summary>
    public class TemplateLicenseKey : RASAdminEngine.Core.OutputModels.RASBaseGenericObj
    {
        /// <summary>
        /// Gets the license key.
        /// </summary>
        public string LicenseKey { get; internal set; }

        /// <summary>
        /// Gets the allowable number of licenses the key can activate.
        /// </summary>
        public uint KeyLimit { get; internal set; } = 0;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TemplateLicenseKey()
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">License key</param>
        /// <param name="limit">The allowable number of licenses the key can activate</param>
        public TemplateLicenseKey(string key, uint limit)
        {
            LicenseKey = key;
            KeyLimit = limit;
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            LicenseKey = RASSerialize.Property(LicenseKey, bLoad, ref parentNode, "Key", true);
            // KeyLimit is stored under Max and stays 0 when the parameterless constructor is used.
            KeyLimit = RASSerialize.Property(KeyLimit, bLoad, ref parentNode, "Max", true);
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Template - License Key";
        }
    }
}
