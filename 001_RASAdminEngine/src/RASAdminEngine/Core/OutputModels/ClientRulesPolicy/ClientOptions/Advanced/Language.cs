/*
 * Holds the language page: bit 0x00002000 of PushFlg2 as Enabled, and the chosen LanguageType
 * under the Lang element.
 */
using RASSerializeLib;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions.Advanced
{
    public class Languages : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; } = false;   // this is the first flag on this page

        public LanguageType Lang { get; internal set; }

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 0x00002000u, true);
            // Lang has no initializer, so before a load it holds the enum's zero value.
            this.Lang = RASSerialize.Property<LanguageType>(this.Lang, bLoad, ref parentNode, "Lang", true);
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Client Options - Advanced - Languages";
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
