/*
 * Defines the input for creating a connection broker and the command that runs it. The caller
 * names the server and optionally the site, either alone or together with a username and password.
 * The negative switches are stored inverted in inherited flags. UpdateObject fills in the new
 * broker by resolving the IPv4 addresses of the server name. The command class adds no logic of
 * its own and leaves creation to its base.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.ConnectionBrokerProc
{
    #region Input Model
    public class NewConnectionBrokerProcModel : ListObjInputModel<ConnectionBroker>
    {
        [Parameter(ParameterSetName = SERVER_PARAM_SET_NAME, Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = PARAMSET_SERVER_WITH_CREDS, Mandatory = true, Position = 0)]
        [ValidateServer]
        public string Server
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(ParameterSetName = SERVER_PARAM_SET_NAME, Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = PARAMSET_SERVER_WITH_CREDS, Mandatory = false, Position = 1)]
        [ValidateRange]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        /// <summary>
        /// Username and Password are mandatory only in the set with credentials and are hidden from
        /// REST callers.
        /// </summary>
        [Parameter(ParameterSetName = PARAMSET_SERVER_WITH_CREDS, Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        public string Username
        {
            get { return m_Username; }
            set { m_Username = value; }
        }

        [Parameter(ParameterSetName = PARAMSET_SERVER_WITH_CREDS, Mandatory = true)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        [RASOptions(HiddenInREST = true)]
        public System.Security.SecureString Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }
                        
        /// <summary>
        /// Belongs only to the plain server set, so it cannot be combined with credentials.
        /// </summary>
        [Parameter(ParameterSetName = SERVER_PARAM_SET_NAME, Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoInstall
        {
            get { return !m_Install; }
            // Stored inverted: passing -NoInstall sets m_Install to false, and the getter inverts
            // it back, so reading returns the switch as passed.
            set { m_Install = !((bool)value); }
        }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoRestart
        {
            get { return !m_RestartIfNeeded; }
            // Uses the same inversion as NoInstall and is declared without a set name, so it is
            // accepted in both server sets.
            set { m_RestartIfNeeded = !((bool)value); }
        }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoFireWallRules
        {
            get { return !m_AddFireWallRules; }
            set { m_AddFireWallRules = !((bool)value); }
        }

        //Note: the Takeover is somewhat advanced undocumented scenario for new broker in the site - this doesn't need to be part of documentation
        [Parameter( Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public SwitchParameter Takeover
        {
            get { return m_Takeover; }
            // Unlike the other switches, Takeover is stored as is, not inverted.
            set { m_Takeover = (bool)value; }
        }

        public override string DefaultParameterSetName()
        {
            return SERVER_PARAM_SET_NAME;
        }

        public override bool UpdateObject(ConnectionBroker model)
        {            
            // A null model is left alone and reported as not updated.
            if (model == null)
                return false;

            List<string> ips = new List<string>();
            // Resolves the Server parameter, asking only for IPv4 addresses.
            ProcessHelpers.resolveServerIPs(Server, IPVersion.Version4, ref ips);

            // A name that resolves to no address stops creation with an object-not-found error.
            if(ips.Count == 0)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound,
                                                          ResourceName.IDS_FAILED_TO_OBTAIN_IPS_FOR, model.Server);

            // Every broker that passes the address check is marked enabled.
            model.Enabled = true;
            // The first address becomes the main IP and the rest are joined with semicolons. For
            // addresses a, b and c, IP is a and AlternativeIPs is "b;c". A single address leaves
            // AlternativeIPs empty.
            model.IP = ips[0];
            ips.RemoveAt(0);
            model.AlternativeIPs = String.Join(";", ips);

            return true;
        }
    }
        #endregion

    [SignalRCommand(Verbs.New, Nouns.Broker, typeof(NewConnectionBrokerProc), typeof(NewConnectionBrokerProcModel),
                    APIVersion.v4)]
    [SignalRCommand(Verbs.New, Nouns.ConnectionBroker, typeof(NewConnectionBrokerProc), typeof(NewConnectionBrokerProcModel),
                    APIVersion.v5)]
    public class NewConnectionBrokerProc : NewListObjProc<NewConnectionBrokerProcModel, ConnectionBroker>
    {
        /// <summary>
        /// Has no body of its own; the base receives the broker object kind and does the creation.
        /// </summary>
        public NewConnectionBrokerProc(Context context)
            : base(context, RASObject.ConnectionBroker)
        {
        }
    }
}
