using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

using Microsoft.Win32;
using System.Xml;

using RASSerializeLib;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels.Themes.UserPortal
{
    /// <summary>
    /// Gateway HTML5 theme URL object.
    /// </summary>
    public class Url : RASAdminEngine.Core.OutputModels.RASBaseGenericObj
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Url()
        {
            FooterURLs = new List<FooterURL>();
        }

        public string LoginPageURLPath { get; internal set; }

        public bool ShowDownloadURL { get; internal set; } = false;

        public string OverrideWindowsClientDownloadURL { get; internal set; }

        /// <summary>
        /// Gets list of footer URLs.
        /// </summary>
        public List<FooterURL> FooterURLs { get; internal set; }        

        /// <summary>
        /// Used as the console "--output table" format header.
        /// </summary>
        /// <returns>Object name</returns>
        internal override string GetObjectTableDesc()
        {
            return "RAS Theme - User Portal - URL";
        }

        /// <summary>
        /// Sends/Retrieves URL settings to/from the appropriate XML tag(s).
        /// </summary>
        /// <param name="bLoad">If true, load the settings, otherwise save the settings</param>
        /// <param name="parentNode">XML node containing the settings</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // On save, the default path "userportal", in any letter case, is stored as an empty
            // string. This changes the property on this object itself, and the restore below runs
            // only on load.
            if (!bLoad)
            {
                if (string.Compare(LoginPageURLPath, "userportal", StringComparison.CurrentCultureIgnoreCase) == 0)
                    LoginPageURLPath = string.Empty;
            }

            LoginPageURLPath = RASSerialize.Property<string>(LoginPageURLPath, bLoad, ref parentNode, "GWDefault", true);
            ShowDownloadURL = RASSerialize.Property<bool>(ShowDownloadURL, bLoad, ref parentNode, "ShowDownloadLink", true);
            OverrideWindowsClientDownloadURL = RASSerialize.Property<string>(OverrideWindowsClientDownloadURL, bLoad, ref parentNode, "WinClientURL", true);

            // Filled in place; the constructor guarantees the list exists.
            RASSerialize.List(FooterURLs, bLoad, ref parentNode, "FooterPropertiesList/item_0000", 1);

            // On load, an empty or missing path falls back to "userportal". For example,
            // "UserPortal" is saved as "" and comes back as "userportal".
            if (bLoad)
            {
                if (string.IsNullOrEmpty(LoginPageURLPath))
                    LoginPageURLPath = "userportal";
            }
        }
    }
}
