/*
 * Groups the Windows client parts of a theme: branding, messages and a custom menu. It creates
 * each part in the constructor and serializes all three against the same parent node.
 */
using RASAdminEngine.Core.OutputModels.Themes.Windows;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Themes
{
    public class ThemeWindowsClient : RASBaseGenericObj
    {
        public ThemeWindowsBranding Branding { get; set; }
        public ThemeWindowsMessages Messages { get; set; }
        public CustomMenu CustomMenu { get; set; }

        public ThemeWindowsClient() : base()
        {
            Branding = new ThemeWindowsBranding();
            Messages = new ThemeWindowsMessages();
            CustomMenu = new CustomMenu();
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Theme - Windows Client";
        }

        /// <summary>
        /// The parts are not null-checked here and rely on the constructor having created them.
        /// Their element names all sit together under one shared node.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Branding.Serialize(bLoad, ref parentNode);
            Messages.Serialize(bLoad, ref parentNode);
            CustomMenu.Serialize(bLoad, ref parentNode);
        }
    }
}
