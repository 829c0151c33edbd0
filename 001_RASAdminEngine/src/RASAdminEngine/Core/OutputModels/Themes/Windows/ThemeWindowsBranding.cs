/*
 * Maps the Windows client branding of a theme to and from XML: company and application names,
 * connection banner, progress bar color and application icon.
 */
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Themes.Windows
{
    public class ThemeWindowsBranding : RASBaseGenericObj
    {
        public string CompanyName { get; internal set; }
        public string ApplicationName { get; internal set; }
        internal string ConnectionBanner { get; set; }
        /// <summary>
        /// This is a plain unsigned number. The class neither splits it into parts nor checks its
        /// range.
        /// </summary>
        public uint ProgressBarColor { get; internal set; }
        internal string ApplicationIcon { get; set; }

        internal override string GetObjectTableDesc()
        {
            return "RAS Theme - Windows Client - Branding";
        }

        /// <summary>
        /// ConnectionBanner is stored as WinLogoImg and ProgressBarColor as WinThemeColor. The two
        /// internal fields round-trip just like the public ones.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            CompanyName = RASSerialize.Property(CompanyName, bLoad, ref parentNode, "WinCompany");
            ApplicationName = RASSerialize.Property(ApplicationName, bLoad, ref parentNode, "WinAppName");
            ConnectionBanner = RASSerialize.Property(ConnectionBanner, bLoad, ref parentNode, "WinLogoImg");
            ProgressBarColor = RASSerialize.Property(ProgressBarColor, bLoad, ref parentNode, "WinThemeColor");
            ApplicationIcon = RASSerialize.Property(ApplicationIcon, bLoad, ref parentNode, "WinAppIcon");
        }
    }
}
