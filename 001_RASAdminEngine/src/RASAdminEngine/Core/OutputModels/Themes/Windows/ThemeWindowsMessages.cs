/*
 * Holds a flag and a post-logon message text for the Windows client theme, stored as
 * WinUseMsgPostLogon and WinMsgPostLogon.
 */
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Themes.Windows
{
    public class ThemeWindowsMessages : RASBaseGenericObj
    {
        public bool WindowsClientOverridePostLogonMessage {  get; internal set; }
        public string WindowsClientPostLogonMessage { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "RAS Theme - Windows Client - Messages";
        }

        /// <summary>
        /// The flag and the text are loaded or saved independently. Nothing here clears or skips
        /// the text when the flag is false, so both are always written and read.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            WindowsClientOverridePostLogonMessage = RASSerialize.Property(WindowsClientOverridePostLogonMessage, bLoad, ref parentNode, "WinUseMsgPostLogon");
            WindowsClientPostLogonMessage = RASSerialize.Property(WindowsClientPostLogonMessage, bLoad, ref parentNode, "WinMsgPostLogon");
        }
    }
}
