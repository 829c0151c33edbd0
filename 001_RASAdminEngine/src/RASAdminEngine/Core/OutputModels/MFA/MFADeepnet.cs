/*
 * Holds the settings of a Deepnet MFA provider inside a "Deepnet" child of the entry's node. The
 * server address is kept in two forms. Server, Port and SSL are for callers, and ServerPath is the
 * single URL written to and read from XML. Before saving, SetDeepNetAddress builds ServerPath from
 * the three parts. After loading, ParseServerPath splits it back, falling back to port 8071 when
 * no usable port is found.
 */
using System;
using System.Xml;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class MFADeepnet : MFA
    {
        [FormatTableView(5, 8)]
        public bool ActivateEmail { get; internal set; }
        [FormatTableView(6, 8)]
        public bool ActivateSMS { get; internal set; }
        public string App { get; internal set; }
        public string AppID { get; internal set; }
        public DeepnetAuthMode AuthMode { get; internal set; }
        public string DeepnetAgent { get; internal set; }
        public string DefaultDomain { get; internal set; }
        public bool SSL { get; internal set; }

        public string Server
        {
            get;
            internal set;
        }

        public uint Port
        {
            get;
            internal set;
        }

        public TokenType TokenType { get; internal set; }

        internal string ServerPath { get; set; }

        public MFADeepnet() : base()
        {
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The shared MFA fields are handled first, on the parent node. The Deepnet-specific
            // values live one level down.
            base.Serialize(bLoad, ref parentNode);

            // When there is no Deepnet child node, none of the Deepnet properties are read or
            // written.
            XmlNode node = parentNode.SelectSingleNode("Deepnet");

            if (node != null)
            {
                // ServerPath has to be rebuilt from Server, Port and SSL before it is written.
                // Otherwise a stale path would be saved.
                if(!bLoad)
                    SetDeepNetAddress();
               

                ActivateEmail = RASSerialize.Property(ActivateEmail, bLoad, ref node, "ActEmail", true);
                ActivateSMS = RASSerialize.Property(ActivateSMS, bLoad, ref node, "ActSMS", true);
                App = RASSerialize.Property(App, bLoad, ref node, "App", true);
                AppID = RASSerialize.Property(AppID, bLoad, ref node, "AppID", true);
                // AuthMode is stored under the XML name "CTFU", so the property and element names
                // differ.
                AuthMode = RASSerialize.Property(AuthMode, bLoad, ref node, "CTFU", true);
                DeepnetAgent = RASSerialize.Property(DeepnetAgent, bLoad, ref node, "DNAgent", true);
                DefaultDomain = RASSerialize.Property(DefaultDomain, bLoad, ref node, "DefDomain", true);
                SSL = RASSerialize.Property(SSL, bLoad, ref node, "SSL", true);
                ServerPath = RASSerialize.Property(ServerPath, bLoad, ref node, "ServerPath", true);
                TokenType = RASSerialize.Property(TokenType, bLoad, ref node, "TokenType", true);

                // ServerPath is parsed only after SSL has been loaded, because the parser chooses
                // which scheme prefix to strip based on SSL.
                if (bLoad)
                    ParseServerPath();

                RASSerialize.DeleteChildNodeWhenTesting(bLoad, ref node, ref parentNode);
            }
        }

        private void SetDeepNetAddress()
        {
            string str = "http://";
            if (SSL)
                str = "https://";

            ServerPath = str + Server + ":" + Port.ToString() + "/das/xmlrpc";
        }

        private void SetDefaultPort()
        {
            Port = 8071;
        }

        private void ParseServerPath()
        {
            Server = "";
            // An empty or null path leaves Server as "" and sets the port to 8071.
            if (!string.IsNullOrEmpty(ServerPath))
            {
                string str = "http://";
                if (SSL)
                    str = "https://";

                string newServerPath = ServerPath.Replace(str, "");
                newServerPath = newServerPath.Replace("/das/xmlrpc", "");

                string[] split = newServerPath.Split(':');
                if (2 != split.Length)
                {
                    SetDefaultPort();
                }

                Server = split[0];
                // A missing, non-numeric or zero port falls back to 8071. For example, "host"
                // alone gives Server "host" and Port 8071.
                if (split.Length < 2 || !uint.TryParse(split[1], out uint result) || result == 0)
                    SetDefaultPort();
                else
                    Port = result;
            }
            else
            {
                SetDefaultPort();
            }
        }
    }
}
