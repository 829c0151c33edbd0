/*
 * Holds the credentials page of control settings: Enabled as bit 0x00000004 of PushFlg2, and three
 * switches for saving user names, saving passwords and changing passwords.
 */
using RASSerializeLib;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ControlSettings
{
    public class Credentials : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; } = false;   // this is the first flag on this page

        public bool DontSaveUsername { get; internal set; } = false;
        public bool DontSavePwds { get; internal set; } = false;
        public bool DontChangePwds { get; internal set; } = false;

        /// <summary>
        /// All three switches start false, so an object saved before any load passes false for
        /// each. Each is kept under an element with the same name as its property.
        /// </summary>
        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 0x00000004u, true);
            this.DontSaveUsername = RASSerialize.Property<bool>(this.DontSaveUsername, bLoad, ref parentNode, "DontSaveUsername", true);
            this.DontSavePwds = RASSerialize.Property<bool>(this.DontSavePwds, bLoad, ref parentNode, "DontSavePwds", true);
            this.DontChangePwds = RASSerialize.Property<bool>(this.DontChangePwds, bLoad, ref parentNode, "DontChangePwds", true);
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Control Settings - Credentials";
        }

        /// <summary>
        /// Not supported; use the overload that also takes RootNode.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            throw new NotSupportedException();
        }
    }
}
