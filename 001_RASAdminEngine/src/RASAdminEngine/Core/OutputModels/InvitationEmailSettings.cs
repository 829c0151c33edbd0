/*
 * Settings for sending invitations: connection mode, target devices, email, SSO, public gateway
 * address and authentication type, moved to and from XML. Target devices are persisted as one
 * delimited string in TargetDev. TargetDeviceLst parses that string on each read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using RASAdminEngine.Core.OutputModels.Core;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
    public class InvitationEmailSettings : RASBaseGenericListObj
    {
        /// <summary>
        /// The placeholders are %RECIPIENT%, %SENDER%, %INSTRUCTIONS% and %MANUALINSTRUCTIONS%. The
        /// doubled backslashes produce the two-character sequences \r and \n inside the string, not
        /// real line breaks.
        /// </summary>
        public const string DefaultEmailContent =
            "Dear %RECIPIENT%,\\r\\n\\r\\nYou have been invited by %SENDER% to connect to Fabrikam Remote Application Server.\\r\\n\\r\\n%INSTRUCTIONS%\\r\\n\\r\\n%MANUALINSTRUCTIONS%\\r\\n\\r\\nThanks,\\r\\nSystem Administrator";

        /// <summary>
        /// A new list is built on every read, so changes to it do not affect TargetDev. "1;3;"
        /// yields the values 1 and 3, and empty segments are skipped. A segment that is not an
        /// integer makes Convert.ToInt32 throw a FormatException.
        /// </summary>
        public List<InviteTargetDev> TargetDeviceLst
        {
            get
            {
                List<InviteTargetDev> targetDeviceList = new List<InviteTargetDev>();
                if (!string.IsNullOrEmpty(TargetDev))
                {
                    string[] arrayDevices = TargetDev.Split(';');
                    foreach (string s in arrayDevices)
                    {
                        if (!string.IsNullOrEmpty(s))
                            targetDeviceList.Add(
                                (InviteTargetDev) Convert.ToInt32(s, CultureInfo.CurrentCulture));
                    }
                }

                return targetDeviceList;
            }
        }

        public InviteConnMode ConnMode { get; internal set; }

        public string PubGatewayIP { get; internal set; }

        public string Email { get; internal set; }
        public string SSO { get; internal set; }
        public bool SSOEnabled { get; internal set; }

        public InviteAuthType AuthType { get; internal set; }

        /// <summary>
        /// A semicolon-separated list of integer InviteTargetDev values. It is the only form of the
        /// device selection that gets serialized.
        /// </summary>
        internal string TargetDev { get; set; }

        /// <summary>
        /// Uses the same table id 26 as the other settings classes that SystemSettings combines.
        /// </summary>
        internal override uint GetDBTableID()
        {
            return 26;
        }

        internal override string GetObjectTableDesc()
        {
            return "Send RAS Invitations";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            ConnMode = RASSerialize.Property(ConnMode, bLoad, ref parentNode, "ConnMode");
            TargetDev = RASSerialize.Property(TargetDev, bLoad, ref parentNode, "TargetDev");
            Email = RASSerialize.Property(Email, bLoad, ref parentNode, "Email");
            SSO = RASSerialize.Property(SSO, bLoad, ref parentNode, "SSO");
            SSOEnabled = RASSerialize.Property(SSOEnabled, bLoad, ref parentNode, "SSOEnabled");

            PubGatewayIP = RASSerialize.Property(PubGatewayIP, bLoad, ref parentNode, "PubIP");

            AuthType = RASSerialize.Property(AuthType, bLoad, ref parentNode, "AuthType");
        }
    }
}
