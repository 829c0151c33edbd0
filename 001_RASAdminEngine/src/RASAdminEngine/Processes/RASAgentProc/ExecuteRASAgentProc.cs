/*
 * Updates or removes the RAS agent on one or more servers. The subclasses choose the operation:
 * each sets the model's m_Uninstall flag in PreProcess, and the shared BeginProcess passes it to
 * StatusProcessHelper.PerformRASAgentOP. Unless Force is set, a named server is first looked up in
 * the agent list, both to refuse VDI templates and to pick up guest-VM identifiers. Piped-in agent
 * objects are handled one at a time, with errors logged as warnings. Credentials are optional;
 * when given, the password is turned into a plain string once and passed to every operation.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using RASAdminEngine.Core;
using RASAdminEngine.Core.NativeMethods;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;
using System.Security;
using Newtonsoft.Json;
using RASAdminEngine.Core.Parsing;

namespace RASAdminEngine.Processes.RASAgentProc
{
    /// <summary>
    /// Four parameter sets: Server and InputObject run without credentials, while the WithCreds
    /// variants require both Username and Password.
    /// </summary>
    public class ExecuteRASAgentProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "Server", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true, Position = 0)]
        [RASAdminEngine.Core.Attributes.ValidateLength(1, 255)]
        public String Server { get; set; }
        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false, Position = 1)]
        [RASAdminEngine.Core.Attributes.ValidateRange((uint)1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }
        /// <summary>
        /// Skips the agent lookup, so there is no VDI template check and the server is treated as a
        /// plain, non-guest server.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = false)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false)]
        public SwitchParameter Force { get; set; }
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
        public String Username { get; set; }
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        public RASAgentInfo[] InputObject { get; set; }

        /// <summary>
        /// Set in the subclasses' PreProcess, not by the user: true means remove and false means
        /// update.
        /// </summary>
        internal bool m_Uninstall { get; set; }

        public override String DefaultParameterSetName()
        {
            return "Server";
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public class ExecuteRASAgentProc : BaseProcess<ExecuteRASAgentProcModel>
    {
        StatusProcessHelper StatusProcessHelper;

        public ExecuteRASAgentProc(Context context)
            : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Stays null when no password was given, so the parameter sets without credentials
            // pass null through. Converting once lets the loop below reuse the value.
            String strPassword = null;
            if (InputModel.Password != null && InputModel.Password.Length > 0) strPassword = ProcessHelpers.SecureStringToString(InputModel.Password);
            switch (InputModel.ParameterSetName)
            {
                case "Server":
                case "ServerWithCreds":
                    {
                        // Defaults for Force or for a server with no guest agent: a plain, non-VDI
                        // target.
                        UInt32 VDIHostId = 0;
                        bool isVdiInstance = false;
                        string vdiInstanceId = "";
                        if (!InputModel.Force)
                        {
                            List<RASAgentInfo> lstAgent = new List<RASAgentInfo>();
                            // Looks up every agent type registered for this server so that its
                            // kind decides how the operation is called.
                            StatusProcessHelper.GetAgentInfoByServerAndName(lstAgent, InputModel.SiteId, InputModel.Server, "", RASServerType.All);
                            foreach (var tmpAgent in lstAgent)
                            {
                                // A VDI template stops the whole command here with an exception,
                                // whereas the pipeline branch only warns about it.
                                if (tmpAgent.ServerType == RASServerType.VDITemplate) throw new RASOperationException("Updating/Removing RAS agent of VDI Template (" + tmpAgent.Server + ") is not supported yet!", RASErrorCategory.NotImplemented);
                                // For a guest agent, its Id and VDI host id are kept; if several
                                // guest entries come back, the last one wins.
                                if (tmpAgent.ServerType == RASServerType.Guest)
                                {
                                    GuestAgentInfo guestAgent = (GuestAgentInfo)tmpAgent;
                                    isVdiInstance = true;
                                    vdiInstanceId = guestAgent.Id;
                                    VDIHostId = guestAgent.VDIHostId;
                                }
                            }
                        }
                        // Not wrapped in a try, so a failure propagates to the caller, unlike the
                        // per-agent catch in the pipeline branch.
                        StatusProcessHelper.PerformRASAgentOP(InputModel.Server, InputModel.SiteId, InputModel.m_Uninstall, InputModel.Username, strPassword, isVdiInstance, VDIHostId, vdiInstanceId);
                        break;
                    }
                case "InputObject":
                case "InputObjectWithCreds":
                    {
                        foreach (var agent in InputModel.InputObject)
                        {
                            if (agent.ServerType == RASServerType.VDITemplate)
                            {
                                CurrentSession.Log("Updating/Removing RAS agent of VDI Template (" + agent.Server + ") is not supported yet!", LogLevel.Warning);
                                continue;
                            }

                            try
                            {
                                // Guest agents supply their own VDIHostId and Id, and every other
                                // type uses host id 0 and an empty instance id. SiteId always
                                // comes from the command, not the agent.
                                if (agent.ServerType == RASServerType.Guest)
                                {
                                    GuestAgentInfo guestAgent = (GuestAgentInfo)agent;
                                    StatusProcessHelper.PerformRASAgentOP(guestAgent.Server, InputModel.SiteId, InputModel.m_Uninstall, InputModel.Username, strPassword, true, guestAgent.VDIHostId, guestAgent.Id);
                                }
                                else StatusProcessHelper.PerformRASAgentOP(agent.Server, InputModel.SiteId, InputModel.m_Uninstall, InputModel.Username, strPassword, false, 0, "");
                            }
                            catch (Exception e)
                            {
                                // Only the message is logged, so one failing agent does not stop
                                // the rest.
                                CurrentSession.Log(e.Message, LogLevel.Warning);
                            }
                        }
                        break;
                    }
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
            return null;
        }
    }

    public class UpdateRASAgentProc : ExecuteRASAgentProc
    {
        public UpdateRASAgentProc(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Sets the flag that BeginProcess passes to PerformRASAgentOP, selecting update.
        /// </summary>
        protected override void PreProcess()
        {
            InputModel.m_Uninstall = false;
        }
    }

    public class RemoveRASAgentProc : ExecuteRASAgentProc
    {
        public RemoveRASAgentProc(Context context)
            : base(context)
        {
        }

        protected override void PreProcess()
        {
            // Selects removal for the shared BeginProcess.
            InputModel.m_Uninstall = true;
        }
    }
}
