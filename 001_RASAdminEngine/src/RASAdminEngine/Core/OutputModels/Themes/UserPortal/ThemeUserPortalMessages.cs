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
    /// Pre-logon and post-logon message settings of the user portal theme.
    /// </summary>
    public class ThemeUserPortalMessages : RASAdminEngine.Core.OutputModels.RASBaseGenericObj
    {
        public string PreLogonMessage { get; internal set; }

        public bool OverridePostLogonMessage { get; internal set; } = false;

        public string UserPortalPostLogonMessage { get; internal set; }

        /// <summary>
        /// Used as the console "--output table" format header.
        /// </summary>
        /// <returns>Object name</returns>
        internal override string GetObjectTableDesc()
        {
            return "RAS Theme - User Portal - Messages";
        }

        /// <summary>
        /// Sends/Retrieves messages settings to/from the appropriate XML tag(s).
        /// </summary>
        /// <param name="bLoad">If true, load the settings, otherwise save the settings</param>
        /// <param name="parentNode">XML node containing the settings</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            PreLogonMessage = RASSerialize.Property<string>(PreLogonMessage, bLoad, ref parentNode, "MsgPreLogon", true);
            // The override flag and the post-logon text are stored in separate tags, so the text
            // is kept and written even while the flag is false.
            OverridePostLogonMessage = RASSerialize.Property<bool>(OverridePostLogonMessage, bLoad, ref parentNode, "HTML5UseMsgPostLogon", true);
            UserPortalPostLogonMessage = RASSerialize.Property<string>(UserPortalPostLogonMessage, bLoad, ref parentNode, "HTML5MsgPostLogon", true);
        }
    }
}
