/*
 * Models a published PC application, adding internal PC ID, extension, size, available-area and
 * multi-monitor settings to PubApp. Its per-site serialization runs after the base. On create it
 * also writes to the site-zero node, and then it handles the current site node. Unlike the AVD
 * variant, none of these values is gated by a Replicate flag.
 */
using System;
using System.Xml;

using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Represents a Published PC Application.
    /// More details see <see cref="PubPCApp"/>.
    /// </summary>
    public class PubPCApp : PubApp
    {    
        internal uint PCID
        {
            get;
            set;
        }
        internal bool EnableExt
        {
            get;
            set;
        }
        internal bool UseAvailableArea
        {
            get;
            set;
        }
        internal uint Width
        {
            get;
            set;
        }
        internal uint Height
        {
            get;
            set;
        }
        internal AllowMultiMonitor AllowMultiMonitor
        {
            get;
            set;
        }

        public PubPCApp()
            : base()
        {
            // Marks the object as a PC application. This is set after the base constructor runs.
            Type = RASPubObject.PCApp;
        }
        #region Internal Interface
        internal override string GetObjectTableDesc()
        {
            return "Published PC Application";
        }

        internal override void SerializePerSiteSett(bool bLoad, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, bool isCreate)
        {
            base.SerializePerSiteSett(bLoad, ref zeroSiteNode, ref currSiteNode, isCreate);
            // On create, the same values go to both the site-zero node and the current site node.
            if (isCreate)
                SerializePubPCAppPerSiteSettings(bLoad, ref zeroSiteNode);
            SerializePubPCAppPerSiteSettings(bLoad, ref currSiteNode);
            
        }

        /// <summary>
        /// Parameters, StartIn and Target go through AppAttributes but are written here directly on
        /// the per-site node. StartIn uses the element name "Sartin", the same name PubAppAttr
        /// uses. WinType also comes from the base class.
        /// </summary>
        private void SerializePubPCAppPerSiteSettings(bool bLoad, ref XmlNode node)
        {
            this.AllowMultiMonitor = RASSerialize.Property<RASAdminEngine.Core.OutputModels.AllowMultiMonitor>(this.AllowMultiMonitor, bLoad, ref node, "AllowMultiMonitor", true);
            EnableExt = RASSerialize.Property<bool>(EnableExt, bLoad, ref node, "EnableExt", true);
            PCID = RASSerialize.Property<uint>(PCID, bLoad, ref node, "PCID", true);
            Parameters = RASSerialize.Property<string>(Parameters, bLoad, ref node, "Parameters", true);
            StartIn = RASSerialize.Property<string>(StartIn, bLoad, ref node, "Sartin", true);
            Target = RASSerialize.Property<string>(Target, bLoad, ref node, "Target", true);
            WinType = RASSerialize.Property<WindowType>(WinType, bLoad, ref node, "WinType", true);
            Width = RASSerialize.Property<uint>(Width, bLoad, ref node, "Width", true);
            Height = RASSerialize.Property<uint>(Height, bLoad, ref node, "Height", true);
            // UseAvailableArea is serialized separately from Width and Height. This method does
            // not link the three values in any way.
            UseAvailableArea = RASSerialize.Property<bool>(UseAvailableArea, bLoad, ref node, "UseAvailableArea", true);
        }
        #endregion
    }
}
