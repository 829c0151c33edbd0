/*
 * Models a published VDI application on top of PubApp, adding a host pool id, a matching mode,
 * static host assignment and a list of selected desktops. Serialize handles window geometry and
 * multi-monitor values in the global Data node. SerializePerSiteSett processes the site-zero node
 * only when isCreate is true and the current-site node on every call. It then handles
 * SelectedDesktops across both nodes in a single list call.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASSerializeLib;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// The LegacyName attributes pair this type with PubVDIApp_v4, and EnableStaticAssignmentToHost
    /// with Persistent, for APIVersion.v4.
    /// </summary>
    [RASAdminEngine.Core.CodeEmission.LegacyName("PubVDIApp_v4", APIVersion.v4)]
    public class PubVDIApp : PubApp
    {
        [FormatTableView(Order = 5, Width = 18)]
        public uint VDIHostPoolId { get; internal set; }

        [NoEmission] internal VDINameRule NameRule { get; set; }

        [RASAdminEngine.Core.CodeEmission.LegacyName("Persistent", APIVersion.v4)]
        public bool EnableStaticAssignmentToHost { get; internal set; }

        [NoEmission] internal List<PubVDIDesktopObj> SelectedDesktops { get; set; }

        public VDIMatchingMode ConnectTo { get; internal set; }
        [NoEmission] internal uint Height { get; set; }
        [NoEmission] internal uint Width { get; set; }
        [NoEmission] internal bool AllowMultiMonitor { get; set; }
        [NoEmission] internal bool UseAvailableArea { get; set; }
        [NoEmission] internal bool EnableExt { get; set; }
        [NoEmission] internal bool HostOS { get; set; }


        /// <summary>
        /// Only SelectedDesktops is created here; the other members of this class keep their
        /// default values until setters or serialization fill them.
        /// </summary>
        public PubVDIApp()
        {
            Type = RASPubObject.VDIApp;
            SelectedDesktops = new List<PubVDIDesktopObj>();
        }

        #region RAS Internal Functions

        internal override string GetObjectTableDesc()
        {
            return "Published VDI Application";
        }

        #endregion

        #region RASSerializable

        /// <summary>
        /// After the base class runs, this reads or writes AllowMultiMonitor, Height, Width and
        /// UseAvailableArea under Global/Data. If either node is missing, those values stay as they
        /// are.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            XmlNode node = parentNode.SelectSingleNode("Global");

            if (node != null)
            {
                XmlNode dataNode = node.SelectSingleNode("Data");

                if (dataNode != null)
                {
                    this.AllowMultiMonitor =
                        RASSerialize.Property(this.AllowMultiMonitor, bLoad, ref dataNode, "AllowMultiMonitor");
                    Height = RASSerialize.Property(Height, bLoad, ref dataNode, "Height");
                    Width = RASSerialize.Property(Width, bLoad, ref dataNode, "Width");
                    UseAvailableArea = RASSerialize.Property(UseAvailableArea, bLoad, ref dataNode, "UseAvailableArea");
                }
            }
        }

        internal override void SerializePerSiteSett(bool bLoad, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, bool isCreate)
        {
            base.SerializePerSiteSett(bLoad, ref zeroSiteNode, ref currSiteNode, isCreate);

            // Site zero is touched only while creating; on other calls only the current site's
            // per-site values are handled.
            if(isCreate)
                SerializePubVDIAppPerSiteSettings(bLoad, ref zeroSiteNode);

            SerializePubVDIAppPerSiteSettings(bLoad, ref currSiteNode);

            RASSerialize.List(SelectedDesktops, bLoad, false, ref zeroSiteNode, ref currSiteNode, "SelectedGuests/Guest0000", 1);
        }

        /// <summary>
        /// Unlike the RDS routine, nothing here is gated by Replicate flags: every value, including
        /// AppAttributes, is handled on each call. EnableStaticAssignmentToHost is stored under the
        /// key Prsistnt and HostOS under GuestOS.
        /// </summary>
        private void SerializePubVDIAppPerSiteSettings(bool bLoad, ref XmlNode node)
        {
            WinType = RASSerialize.Property(WinType, bLoad, ref node, "WinType");
            
            AppAttributes.Serialize(bLoad, ref node);
            EnableStaticAssignmentToHost = RASSerialize.Property(EnableStaticAssignmentToHost, bLoad, ref node, "Prsistnt");
           
            VDIHostPoolId = RASSerialize.Property(VDIHostPoolId, bLoad, ref node, "PoolID");
            ConnectTo = RASSerialize.Property(ConnectTo, bLoad, ref node, "MatchingMode");
            NameRule = RASSerialize.Property(NameRule, bLoad, ref node, "NameRule");
            EnableExt = RASSerialize.Property(EnableExt, bLoad, ref node, "EnableExt");
            HostOS = RASSerialize.Property(HostOS, bLoad, ref node, "GuestOS");
        }
        #endregion
    }
}
