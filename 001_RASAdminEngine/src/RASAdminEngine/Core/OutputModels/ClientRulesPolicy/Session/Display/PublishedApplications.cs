/*
 * Holds the published applications page of session display settings: Enabled as bit 0x00000100 of
 * PushFlg1, UsePrimaryMonitor, dynamic resizing and the z-order mode.
 */
using RASSerializeLib;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display
{
    public class PublishedApplications : RASBaseGenericObj
    {
        /// <summary>
        /// Default value = false
        /// </summary>
        public bool Enabled { get; internal set; } = false;

        public bool UsePrimaryMonitor { get; internal set; } = false;
        /// <summary>
        /// This is the only setting on the page that starts true, so a save before any load passes
        /// true for it.
        /// </summary>
        public bool UseDynamicDesktopResizing { get; internal set; } = true;
        public ZOrderMode ZOrderMode { get; internal set; }

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            // This page and Settings use PushFlg1, not PushFlg2. The same mask value, such as
            // SingleSignOn's 0x00000100, can therefore appear in both without clashing.
            this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 0x00000100u, true);
            this.UsePrimaryMonitor = RASSerialize.Property<bool>(this.UsePrimaryMonitor, bLoad, ref parentNode, "UsePrimaryMonitor", true);
            // Stored under the element name DynaResizeApps.
            this.UseDynamicDesktopResizing = RASSerialize.Property<bool>(this.UseDynamicDesktopResizing, bLoad, ref parentNode, "DynaResizeApps", true);
            this.ZOrderMode = RASSerialize.Property<ZOrderMode>(this.ZOrderMode, bLoad, ref parentNode, "ZOrderMode", true);
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Sessions - Published Applications";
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
