/*
 * Holds the appearance page: Enabled as bit 0x00100000 of PushFlg2, plus the UIType choice and the
 * PromptSwitchToModern setting, each in its own element of parentNode.
 */
using RASSerializeLib;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions
{
    public class Appearance : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; } = false;   // this is the first flag on this page

        /// <summary>
        /// UIType has no initializer, so it starts at the enum's zero value until loaded.
        /// </summary>
        public UIType UIType { get; internal set; }
        public bool PromptSwitchToModern { get; internal set; } = false;

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 0x00100000u, true);
            this.UIType = RASSerialize.Property<UIType>(this.UIType, bLoad, ref parentNode, "UIType", true);
            this.PromptSwitchToModern = RASSerialize.Property<bool>(this.PromptSwitchToModern, bLoad, ref parentNode, "PromptSwitchToModern", true);
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Client Options - Appearance";
        }

        /// <summary>
        /// Not supported; use the three-argument overload.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            throw new NotSupportedException();
        }
    }
}
