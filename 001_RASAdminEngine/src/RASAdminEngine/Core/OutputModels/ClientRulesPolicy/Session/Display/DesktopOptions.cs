/*
 * Holds the desktop display options of a client session policy. Serialize reads or writes the
 * on/off switch through a mask on RootNode and the four settings through named entries on
 * parentNode, assigning each returned value back to its property.
 */
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display
{
    public class DesktopOptions : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; }

        public SmartSizing SmartSizing { get; internal set; }

        public bool EmbedDesktop { get; internal set; }

        public bool SpanDesktops { get; internal set; }

        public ConnectionBar FullScreenBar { get; internal set; }

        internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
        {
            // PushFlg1 is shared with the browser and multi-monitor groups, and each of them uses
            // a different mask.
            Enabled = RASSerialize.PropertyFlag(Enabled, bLoad, ref RootNode, "PushFlg1", 512u, true);

            SmartSizing = RASSerialize.Property(SmartSizing, bLoad, ref parentNode, "SmartSizing");

            EmbedDesktop = RASSerialize.Property(EmbedDesktop, bLoad, ref parentNode, "EmbedDesktop");

            SpanDesktops = RASSerialize.Property(SpanDesktops, bLoad, ref parentNode, "SpanDesktops");

            FullScreenBar = RASSerialize.Property(FullScreenBar, bLoad, ref parentNode, "FullScreenBar");
        }

        internal override string GetObjectTableDesc()
            => "RAS Client Policy - Sessions - Desktop Options";
    }
}
