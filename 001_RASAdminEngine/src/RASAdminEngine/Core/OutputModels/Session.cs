/*
 * Holds the state of one admin connection. The auth token and local-auth flag come from the
 * constructor. Serialize fills in the user, site, settings and session Ids, the connected and
 * licensing servers, the broker flags and the farm details. AuthToken and LocalAuth are never
 * serialized, so they keep their constructor values across a load.
 */
using System.Xml;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
    [RASGenerate]
    public class Session : RASBaseGenericObj
    {
        [FormatTableView(0, 16)]
        public string AuthToken { get; internal set; }
        [FormatTableView(1, 6)]
        public bool LocalAuth { get; internal set; }
        [FormatTableView(2, 6)]
        public uint UserId { get; internal set; }
        public bool ApplySettingsEnabled { get; internal set; }
        [FormatTableView(3, 6)]
        public uint ConnectedSiteId { get; internal set; }
        public uint SettingsId { get; internal set; }
        public uint SessionId { get; internal set; }
        public string ConnectedServer { get; internal set; }
        [FormatTableView(5, 18)]
        public string LicensingServer { get; internal set; }
        public bool PrimaryBrokerConnection { get; internal set; }
        public bool LicensingServerConnection { get; internal set; }
        public string Domain { get; internal set; }
        [FormatTableView(4, 18)]
        public string FarmName { get; internal set; }
        public string FarmGUID { get; internal set; }

        public Session()
        {
        }

        /// <summary>
        /// The parameterless constructor leaves AuthToken null and LocalAuth false.
        /// </summary>
        public Session(string authToken, bool localAuth)
        {
            AuthToken = authToken;
            LocalAuth = localAuth;
        }

        internal override string GetObjectTableDesc()
        {
            return "Session";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // "SaveSett" feeds ApplySettingsEnabled; the other element names are short forms of
            // the property names.
            UserId = RASSerialize.Property(UserId, bLoad, ref parentNode, "UserID", true);
            ApplySettingsEnabled = RASSerialize.Property(ApplySettingsEnabled, bLoad, ref parentNode, "SaveSett", true);
            ConnectedSiteId = RASSerialize.Property(ConnectedSiteId, bLoad, ref parentNode, "ConnSiteID", true);
            SettingsId = RASSerialize.Property(SettingsId, bLoad, ref parentNode, "SettingsID", true);
            SessionId = RASSerialize.Property(SessionId, bLoad, ref parentNode, "SessID", true);
            ConnectedServer = RASSerialize.Property(ConnectedServer, bLoad, ref parentNode, "ConnSvr", true);
            LicensingServer = RASSerialize.Property(LicensingServer, bLoad, ref parentNode, "LicensingSvr", true);
            PrimaryBrokerConnection = RASSerialize.Property(PrimaryBrokerConnection, bLoad, ref parentNode, "IsPrimaryPA", true);
            LicensingServerConnection = RASSerialize.Property(LicensingServerConnection, bLoad, ref parentNode, "IsLicensingSvr", true);

            // Domain, FarmName and FarmGUID live in a "FarmInfo" child. Without that node they are
            // neither read nor written, and keep their current values, which are null on a new
            // object.
            var faramInfoNode = parentNode.SelectSingleNode("FarmInfo");

            if (faramInfoNode != null)
            {
                Domain = RASSerialize.Property(Domain, bLoad, ref faramInfoNode, "Domain", true);
                FarmName = RASSerialize.Property(FarmName, bLoad, ref faramInfoNode, "FarmName", true);
                FarmGUID = RASSerialize.Property(FarmGUID, bLoad, ref faramInfoNode, "FarmGUID", true);
            }
        }
    }
}
