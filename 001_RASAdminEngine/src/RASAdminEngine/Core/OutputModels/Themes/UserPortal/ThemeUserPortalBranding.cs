/*
 * Maps the user portal branding of a theme (page title, login prompt, logo and favicon) to and
 * from XML.
 */
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Themes.UserPortal
{
    public class ThemeUserPortalBranding : RASBaseGenericObj
    {
        public string WebpageTitle { get; internal set; }
        public string LoginTo { get; internal set; }
        internal string CompanyLogo { get; set; }
        internal string FaviconIcon { get; set; }

        internal override string GetObjectTableDesc()
        {
            return "RAS Theme - User Portal - Branding";
        }

        /// <summary>
        /// Property names differ from the stored names: WebpageTitle is kept as CompanyTitle and
        /// LoginTo as LoginPrompt. Renaming a property therefore leaves the stored format
        /// unchanged. The two internal image fields round-trip even though they are not public.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            WebpageTitle = RASSerialize.Property(WebpageTitle, bLoad, ref parentNode, "CompanyTitle");
            LoginTo = RASSerialize.Property(LoginTo, bLoad, ref parentNode, "LoginPrompt");
            CompanyLogo = RASSerialize.Property(CompanyLogo, bLoad, ref parentNode, "LogoImg");
            FaviconIcon = RASSerialize.Property(FaviconIcon, bLoad, ref parentNode, "FaviconImg");
        }
    }
}
