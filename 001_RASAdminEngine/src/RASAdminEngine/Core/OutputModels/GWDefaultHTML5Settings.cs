using System;
using System.Xml;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// HTML5 gateway options. Shares table ID 3 with the security, web and Wyse settings classes.
    /// </summary>
    public class GWDefaultHTML5Settings : RASBaseGenericObj, IComparable<GWDefaultHTML5Settings>
    {
        public bool EnableHTML5 { get; internal set; }
        public uint HTML5Port { get; internal set; }
        public LaunchMethod LaunchMethod { get; internal set; }
        public bool AllowLaunchMethod { get; internal set; }
        public bool AllowAppsInNewTab { get; internal set; }
        public bool UsePreWin2000LoginFormat { get; internal set; }
        public bool AllowEmbed { get; internal set; }
        public bool AllowFileTransfer { get; internal set; }
        public bool AllowClipboard { get; internal set; }
        public bool EnableAlternateNLBHost { get; internal set; }
        public String AlternateNLBHost { get; internal set; }
        public bool EnableAlternateNLBPort { get; internal set; }
        public uint AlternateNLBPort { get; internal set; }

        internal override UInt32 GetDBTableID()
        {
            return 3;
        }
        internal override string GetObjectTableDesc()
        {
            return "GW HTML5 Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Each string is the XML element name, and several differ from the property name
            // ("UseHTML5", "AllowlaunchMethod", "Pre2000Cred", "AllowFileTrans"). Renaming a
            // property keeps the stored name, but editing the string changes it. The returned
            // value is assigned back on both load and save.
            EnableHTML5 = RASSerialize.Property(EnableHTML5, bLoad, ref parentNode, "UseHTML5");
            HTML5Port = RASSerialize.Property(HTML5Port, bLoad, ref parentNode, "HTML5Port");
            LaunchMethod = RASSerialize.Property(LaunchMethod, bLoad, ref parentNode, "LaunchMethod");
            AllowLaunchMethod = RASSerialize.Property(AllowLaunchMethod, bLoad, ref parentNode, "AllowlaunchMethod");
            AllowAppsInNewTab = RASSerialize.Property(AllowAppsInNewTab, bLoad, ref parentNode, "AllowAppsInNewTab");
            UsePreWin2000LoginFormat = RASSerialize.Property(UsePreWin2000LoginFormat, bLoad, ref parentNode, "Pre2000Cred");
            AllowEmbed = RASSerialize.Property(AllowEmbed, bLoad, ref parentNode, "AllowEmbed");
            AllowFileTransfer = RASSerialize.Property(AllowFileTransfer, bLoad, ref parentNode, "AllowFileTrans");
            AllowClipboard = RASSerialize.Property(AllowClipboard, bLoad, ref parentNode, "AllowClipboard");
            EnableAlternateNLBHost = RASSerialize.Property(EnableAlternateNLBHost, bLoad, ref parentNode, "UseAlternateNLBHost");
            AlternateNLBHost = RASSerialize.Property(AlternateNLBHost, bLoad, ref parentNode, "AlternateNLBHost");
            EnableAlternateNLBPort = RASSerialize.Property(EnableAlternateNLBPort, bLoad, ref parentNode, "UseAlternateNLBPort");
            AlternateNLBPort = RASSerialize.Property(AlternateNLBPort, bLoad, ref parentNode, "AlternateNLBPort");
        }

        /// <summary>
        /// Fields are compared in declaration order, and the first difference decides. For the bool
        /// fields, false orders before true.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            var cmp = base.CompareToValues(other);
            if (cmp != 0)
                return cmp;

            if (!(other is GWDefaultHTML5Settings)) { return CompareTypes(other); }
            var cOther = (GWDefaultHTML5Settings)other;

            cmp = EnableHTML5.CompareTo(cOther.EnableHTML5);
            if (cmp != 0)
                return cmp;
            cmp = HTML5Port.CompareTo(cOther.HTML5Port);
            if (cmp != 0)
                return cmp;
            cmp = LaunchMethod.CompareTo(cOther.LaunchMethod);
            if (cmp != 0)
                return cmp;
            cmp = AllowLaunchMethod.CompareTo(cOther.AllowLaunchMethod);
            if (cmp != 0)
                return cmp;
            cmp = AllowAppsInNewTab.CompareTo(cOther.AllowAppsInNewTab);
            if (cmp != 0)
                return cmp;
            cmp = UsePreWin2000LoginFormat.CompareTo(cOther.UsePreWin2000LoginFormat);
            if (cmp != 0)
                return cmp;
            cmp = AllowEmbed.CompareTo(cOther.AllowEmbed);
            if (cmp != 0)
                return cmp;
            cmp = AllowFileTransfer.CompareTo(cOther.AllowFileTransfer);
            if (cmp != 0)
                return cmp;
            cmp = AllowClipboard.CompareTo(cOther.AllowClipboard);
            if (cmp != 0)
                return cmp;
            cmp = EnableAlternateNLBHost.CompareTo(cOther.EnableAlternateNLBHost);
            if (cmp != 0)
                return cmp;
            // Null is treated as empty, so a null host and "" compare as equal. GetHashCode
            // applies the same rule, so the two also hash alike.
            string thisVal_AlternateNLBHost = AlternateNLBHost ?? string.Empty;
            string otherVal_AlternateNLBHost = cOther.AlternateNLBHost ?? string.Empty;
            cmp = thisVal_AlternateNLBHost.CompareTo(otherVal_AlternateNLBHost);
            if (cmp != 0)
                return cmp;
            cmp = EnableAlternateNLBPort.CompareTo(cOther.EnableAlternateNLBPort);
            if (cmp != 0)
                return cmp;
            cmp = AlternateNLBPort.CompareTo(cOther.AlternateNLBPort);
            return cmp;


        }

        /// <summary>
        /// Copies every serialized value, field by field.
        /// </summary>
        public void CopyFrom(GWDefaultHTML5Settings other)
        {
            EnableHTML5 = other.EnableHTML5;
            HTML5Port = other.HTML5Port;
            LaunchMethod = other.LaunchMethod;
            AllowLaunchMethod = other.AllowLaunchMethod;
            AllowAppsInNewTab = other.AllowAppsInNewTab;
            UsePreWin2000LoginFormat = other.UsePreWin2000LoginFormat;
            AllowEmbed = other.AllowEmbed;
            AllowFileTransfer = other.AllowFileTransfer;
            AllowClipboard = other.AllowClipboard;
            EnableAlternateNLBHost = other.EnableAlternateNLBHost;
            AlternateNLBHost = other.AlternateNLBHost;
            EnableAlternateNLBPort = other.EnableAlternateNLBPort;
            AlternateNLBPort = other.AlternateNLBPort;
        }

        /// <summary>
        /// XOR of all field hashes, with a null host hashed as empty to match CompareToValues.
        /// </summary>
        public override int GetHashCode()
        {
            string thisValueAlternateNLBHost = AlternateNLBHost ?? string.Empty;
            return EnableHTML5.GetHashCode() ^
                HTML5Port.GetHashCode() ^
                LaunchMethod.GetHashCode() ^
                AllowLaunchMethod.GetHashCode() ^
                AllowAppsInNewTab.GetHashCode() ^
                UsePreWin2000LoginFormat.GetHashCode() ^
                AllowEmbed.GetHashCode() ^
                AllowFileTransfer.GetHashCode() ^
                AllowClipboard.GetHashCode() ^
                EnableAlternateNLBHost.GetHashCode() ^
                thisValueAlternateNLBHost.GetHashCode() ^
                EnableAlternateNLBPort.GetHashCode() ^
                AlternateNLBPort.GetHashCode();
        }

        /// <summary>
        /// Typed comparison delegates to base.CompareTo.
        /// </summary>
        public int CompareTo(GWDefaultHTML5Settings other)
        {
            return base.CompareTo(other);
        }
    }
}
