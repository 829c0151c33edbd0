/*
 * Holds one custom menu entry for the Windows client theme: the menu item text and its command.
 */
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Themes.Windows
{
    public class CustomMenu : RASBaseGenericObj
    {
        public string MenuItem { get; internal set; }
        public string Command { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "RAS Theme - Windows Client - Custom Menu";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            MenuItem = RASSerialize.Property(MenuItem, bLoad, ref parentNode, "WinMenuItem");
            // Command is stored under the key WinURLs, not under a name matching the property.
            // Keep that key when editing this line.
            Command = RASSerialize.Property(Command, bLoad, ref parentNode, "WinURLs");
        }
    }
}
