/*
 * Holds the PC keyboard page: Enabled as bit 0x00000080 of PushFlg2, the ForcePCKeybd switch, and
 * the chosen KeyboardLayout stored as PCKeybd.
 */
using RASSerializeLib;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions
{
    public class PCKeyboard : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; } = false;   // this is the first flag on this page

        public bool ForcePCKeybd { get; internal set; } = false;
        public KeyboardLayout PCKeybd { get; internal set; }

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 0x00000080u, true);
            this.ForcePCKeybd = RASSerialize.Property<bool>(this.ForcePCKeybd, bLoad, ref parentNode, "ForcePCKeybd", true);
            // PCKeybd has no initializer, so before a load it holds default(KeyboardLayout).
            this.PCKeybd = RASSerialize.Property<KeyboardLayout>(this.PCKeybd, bLoad, ref parentNode, "PCKeybd", true);
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Client Options - PC Keyboard";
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
