using RASAdminEngine.Core.Exceptions;
using RASSerializeLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// The security settings for the gateway
    /// </summary>
    public class GatewayDefaultSecuritySettings : RASBaseGenericObj
    {
        #region Properties
        /// <summary>
        /// The security mode for the gateway
        /// </summary>
        public GatewaySecurityMode SecurityMode { get; internal set; }

        /// <summary>
        /// The MACs not allowed to connect to this gateway, if security mode is 2
        /// </summary>
        public List<string> MACAllowExcept { get; internal set; }

        /// <summary>
        /// The allowed MACs if security mode is 1
        /// </summary>
        public List<string> MACAllowOnly { get; internal set; }

        /// <summary>
        /// Gets/Sets whether to block access to gateway to old RAS clients who are sending RAS sessions connection requests to the new gateway
        /// </summary>
        public bool BlockAccessStandardRASSessions { get; internal set; }

        /// <summary>
        /// Gets/Sets whether to block users from connecting to the user portal
        /// </summary>
        public bool BlockAccessUserPortal { get; internal set; }

        /// <summary>
        /// Gets/Sets whether to block access to any session launch requests from web api v2.0
        /// </summary>
        public bool BlockAccessSessionLaunchWebAPI { get; internal set; }

        /// <summary>
        /// Gets/Sets whether to block access to any session launch requests from CB API v1.0
        /// </summary>
        public bool BlockAccessSessionLaunchCBAPI { get; internal set; }

        /// <summary>
        /// Gets/Sets whether to block access to any session launch requests from web api v1.0. Enabling this setting renders the web interface useless since it uses the deprecated API to connect. You still can connect using a client session directly with this setting enabled.
        /// </summary>
        public bool BlockAccessDeprecatedWebAPI { get; internal set; }

        /// <summary>
        /// Gets/Sets the secret used for authenticating requests to the Secure Gateway -- NOTE: Password is always in plaintext here instead of being encrypted.
        /// </summary>
        public string WebAPISecret { get; internal set; }
        #endregion

        #region Internal Properties and Variables
        /// <summary>
        /// The MACs from MACAllowExcept list serialized
        /// </summary>
        internal string MACAllowExceptLst { get; set; }

        /// <summary>
        /// The MACs from MACAllowOnly list serialized
        /// </summary>
        internal string MACAllowOnlyLst { get; set; }
        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        public GatewayDefaultSecuritySettings()
        {
            // Lists start empty, so loading can append to them and a new instance never saves from
            // null.
            MACAllowExcept = new List<string>();
            MACAllowOnly = new List<string>();
        }
        #region Serialization

        /// <summary>
        /// Always serialize to xml to cache or publish
        /// </summary>
        /// <returns></returns>
        internal override string GetObjectTableDesc()
        {
            return "RAS Secure Gateway Security Settings";
        }

        /// <summary>
        /// Both directions share this method: bLoad true reads each property from parentNode, false
        /// writes it. Scalars come first, then the two MAC lists, each stored as one ';'-joined
        /// string.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            SecurityMode=RASSerialize.Property(SecurityMode, bLoad, ref parentNode, "SecMode");
            BlockAccessStandardRASSessions = RASSerialize.Property(BlockAccessStandardRASSessions, bLoad, ref parentNode, "BlockStandardRas");
            BlockAccessUserPortal = RASSerialize.Property(BlockAccessUserPortal, bLoad, ref parentNode, "BlockUserPortalSignIn");
            BlockAccessSessionLaunchWebAPI = RASSerialize.Property(BlockAccessSessionLaunchWebAPI, bLoad, ref parentNode, "BlockWebApiSessions");
            BlockAccessSessionLaunchCBAPI = RASSerialize.Property(BlockAccessSessionLaunchCBAPI, bLoad, ref parentNode, "BlockCBApiSessions");
            BlockAccessDeprecatedWebAPI = RASSerialize.Property(BlockAccessDeprecatedWebAPI, bLoad, ref parentNode, "BlockDeprecatedWebAPI");
            WebAPISecret = RASSerialize.Property(WebAPISecret, bLoad, ref parentNode, "WebAPISecret");

            // Loading appends parsed entries to whatever the lists already hold. On a freshly
            // constructed object they end up with exactly the stored MACs.
            if (bLoad)
            {
                MACAllowExceptLst = RASSerialize.Property<string>(MACAllowExceptLst, bLoad, ref parentNode, "MACAllowExcept");

                MACAllowOnlyLst = RASSerialize.Property<string>(MACAllowOnlyLst, bLoad, ref parentNode, "MACAllowOnly");

                if (!String.IsNullOrEmpty(MACAllowExceptLst))
                {
                    // Saved strings end with ';', e.g. "AA;BB;" splits into "AA", "BB" and "". The
                    // empty pieces are skipped below.
                    string[] lsts = MACAllowExceptLst.Split(';');
                    foreach (string mac in lsts)
                    {
                        if (String.IsNullOrEmpty(mac))
                            continue;

                        MACAllowExcept.Add(mac);
                    }
                }

                if (!String.IsNullOrEmpty(MACAllowOnlyLst))
                {
                    string[] lsts = MACAllowOnlyLst.Split(';');
                    foreach (string mac in lsts)
                    {
                        if (String.IsNullOrEmpty(mac))
                            continue;
                        MACAllowOnly.Add(mac);
                    }
                }
            }
            else
            {
                // A null list leaves the serialized string at its previous value, and that value
                // is what gets written.
                if (MACAllowExcept != null)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (string mac in MACAllowExcept)
                    {
                        if (String.IsNullOrEmpty(mac))
                            continue;

                        // Entries are validated only on save. An invalid entry throws after the
                        // scalar properties above were already written to the node. Loaded strings
                        // are not validated.
                        if (MACAddress.Validate(mac) == false)
                            throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_MAC_ADDRESS_NOT_VALID, mac);
                        // Each entry gets a trailing separator: ["AA","BB"] becomes "AA;BB;". An
                        // empty list produces "".
                        sb.Append(mac).Append(";");
                    }
                    MACAllowExceptLst = sb.ToString();
                }

                if (MACAllowOnly != null)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (string mac in MACAllowOnly)
                    {
                        if (String.IsNullOrEmpty(mac))
                            continue;

                        if (MACAddress.Validate(mac) == false)
                            throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_MAC_ADDRESS_NOT_VALID, mac);

                        sb.Append(mac).Append(";");
                    }
                    MACAllowOnlyLst = sb.ToString();
                }

                // Written only after both lists are joined, so the node reflects the current list
                // contents.
                MACAllowExceptLst = RASSerialize.Property<string>(MACAllowExceptLst, bLoad, ref parentNode, "MACAllowExcept");

                MACAllowOnlyLst = RASSerialize.Property<string>(MACAllowOnlyLst, bLoad, ref parentNode, "MACAllowOnly");
            }
        }
        #endregion

        /// <summary>
        /// The lists are assigned by reference, so afterwards both objects share the same list
        /// instances. A null source leaves this object unchanged.
        /// </summary>
        public void CopyFrom(GatewayDefaultSecuritySettings other)
        {
            if (other == null)
                return;
            this.SecurityMode = other.SecurityMode;
            this.MACAllowExcept = other.MACAllowExcept;
            this.MACAllowOnly = other.MACAllowOnly;
            this.MACAllowExceptLst = other.MACAllowExceptLst;
            this.MACAllowOnlyLst = other.MACAllowOnlyLst;
            this.BlockAccessStandardRASSessions = other.BlockAccessStandardRASSessions;
            this.BlockAccessUserPortal = other.BlockAccessUserPortal;
            this.BlockAccessSessionLaunchWebAPI = other.BlockAccessSessionLaunchWebAPI;
            this.BlockAccessSessionLaunchCBAPI = other.BlockAccessSessionLaunchCBAPI;
            this.BlockAccessDeprecatedWebAPI = other.BlockAccessDeprecatedWebAPI;
            this.WebAPISecret = other.WebAPISecret;
        }

    }
}
