using System;
using System.Linq;
using System.Security.Cryptography;

using Microsoft.Win32;
using System.Xml;

using RASSerializeLib;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels.Themes.UserPortal
{
    /// <summary>
    /// Gateway HTML5 theme legal policies object.
    /// </summary>
    public class LegalPolicies : RASAdminEngine.Core.OutputModels.RASBaseGenericObj
    {
        /// <summary>
        /// Gets/sets cookie consent policy.
        /// </summary>
        public bool AllowCookieConsent { get; internal set; } = false;

        /// <summary>
        /// Gets/sets EULA policy.
        /// </summary>
        public bool AllowEULA { get; internal set; } = false;

        /// <summary>
        /// Gets/sets Customer Experience Program policy opt in.
        /// </summary>
        public bool AllowCEPOptIn { get; internal set; } = false;

        /// <summary>
        /// Used as the console "--output table" format header.
        /// </summary>
        /// <returns>Object name</returns>
        internal override string GetObjectTableDesc()
        {
            return "RAS Theme - User Portal - Legal Policies";
        }

        /// <summary>
        /// Sends/Retrieves legal policies settings to/from the appropriate XML tag(s).
        /// </summary>
        /// <param name="bLoad">If true, load the settings, otherwise save the settings</param>
        /// <param name="parentNode">XML node containing the settings</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The tags drop the "Allow" prefix: AllowEULA maps to "EULA", AllowCookieConsent to
            // "CookieConsent" and AllowCEPOptIn to "CEPOptIn". The three values are stored
            // independently of each other.
            AllowEULA = RASSerialize.Property<bool>(AllowEULA, bLoad, ref parentNode, "EULA", true);
            AllowCookieConsent = RASSerialize.Property<bool>(AllowCookieConsent, bLoad, ref parentNode, "CookieConsent", true);
            AllowCEPOptIn = RASSerialize.Property<bool>(AllowCEPOptIn, bLoad, ref parentNode, "CEPOptIn", true);
        }
    }
}
