/*
 * Updates or removes the RAS agent on one server or on a set of piped agent objects.
 * ExecuteAgentProc holds the shared logic and is not registered itself. Its two subclasses are
 * registered as the Update and Remove commands and differ only in the m_Uninstall flag they set in
 * PreProcess, which BeginProcess then passes on. BeginProcess converts the password once, picks
 * targets by parameter set, works out guest agent details, and calls
 * StatusProcessHelper.PerformRASAgentOP once per target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Newtonsoft.Json;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes
{
    namespace AgentProc
    {
        public class ExecuteAgentProcModel : BaseInputModel
        {
            /// <summary>
            /// Position 0 in both server-based parameter sets. It is never consulted in the
            /// InputObject sets, where each target comes from the piped agent objects.
            /// </summary>
            [Parameter(
                ParameterSetName = ParameterSets.Server,
                Mandatory = true,
                Position = 0
                )]
            [Parameter(
                ParameterSetName = ParameterSets.ServerWithCreds,
                Mandatory = true,
                Position = 0
                )]
            [ValidateServer]
            public string Server { get; set; }

            /// <summary>
            /// Defaults to 0 when omitted. Both branches of BeginProcess pass this model value,
            /// even for piped agents that carry their own site.
            /// </summary>
            [Parameter(
                ParameterSetName = ParameterSets.Server,
                Mandatory = false,
                Position = 1
                )]
            [Parameter(
                ParameterSetName = ParameterSets.ServerWithCreds,
                Mandatory = false,
                Position = 1
                )]
            [ValidateRange]
            [RASOptions(ObjectSelector = true)]
            public uint SiteId { get; set; }

            /// <summary>
            /// When set, BeginProcess skips the agent lookup. The VDI template check and guest
            /// agent detection are then bypassed, and the server is handled as a non-guest agent.
            /// </summary>
            [Parameter(
                ParameterSetName = ParameterSets.Server,
                Mandatory = false
                )]
            [Parameter(
                ParameterSetName = ParameterSets.ServerWithCreds,
                Mandatory = false
                )]
            [JsonConverter(typeof(SwitchParameterConverter))]
            public SwitchParameter Force { get; set; }

            /// <summary>
            /// Mandatory only in the two WithCreds sets. In the other sets it stays null and is
            /// passed to PerformRASAgentOP as null.
            /// </summary>
            [Parameter(
                ParameterSetName = ParameterSets.ServerWithCreds,
                Mandatory = true
                )]
            [Parameter(
                ParameterSetName = ParameterSets.InputObjectWithCreds,
                Mandatory = true
                )]
            [ValidateNotNullOrEmpty]
            public string Username { get; set; }

            /// <summary>
            /// Converted to a plain string once at the start of BeginProcess. A null or empty value
            /// leaves that string null.
            /// </summary>
            [Parameter(
                ParameterSetName = ParameterSets.ServerWithCreds,
                Mandatory = true
                )]
            [Parameter(
                ParameterSetName = ParameterSets.InputObjectWithCreds,
                Mandatory = true
                )]
            [ValidatePassword]
            [JsonConverter(typeof(SecureStringConverter))]
            public System.Security.SecureString Password { get; set; }

            /// <summary>
            /// Bound from the pipeline at position 0 in the InputObject sets. Each element becomes
            /// a separate operation.
            /// </summary>
            [Parameter(
                ParameterSetName = ParameterSets.InputObject,
                Mandatory = true,
                ValueFromPipeline = true,
                Position = 0
                )]
            [Parameter(
                ParameterSetName = ParameterSets.InputObjectWithCreds,
                Mandatory = true,
                ValueFromPipeline = true,
                Position = 0
                )]
            [RASOptions(ObjectSelector = true)]
            public RASAgentInfo[] InputObject { get; set; }

            /// <summary>
            /// Not a parameter, so it cannot come from the caller. InvokeUpdateAgentProc sets it to
            /// false and InvokeRemoveAgentProc sets it to true, and BeginProcess forwards it to
            /// PerformRASAgentOP.
            /// </summary>
            internal bool m_Uninstall { get; set; }

            public override string DefaultParameterSetName()
            {
                return ParameterSets.Server;
            }
        }

        /// <summary>
        /// Carries no SignalRCommand attribute and is exposed only through its two subclasses. The
        /// helper is created for RASServerType.All, so it is not limited to one server type.
        /// </summary>
        public class ExecuteAgentProc : BaseProcess<ExecuteAgentProcModel>
        {
            private readonly StatusProcessHelper StatusProcessHelper;
            public ExecuteAgentProc(Context context) : base(context)
            {
                StatusProcessHelper = new StatusProcessHelper(CurrentSession, RASServerType.All);
            }

            protected override Object BeginProcess()
            {
                // Stays null unless a non-empty password was given, so credential-less sets send a
                // null password.
                String strPassword = null;

                if ((InputModel.Password != null) && (InputModel.Password.Length > 0))
                    strPassword = ProcessHelpers.SecureStringToString(InputModel.Password);

                // Any parameter set name other than the four handled here reaches the default
                // branch and throws.
                switch (InputModel.ParameterSetName)
                {
                    case ParameterSets.Server:
                    case ParameterSets.ServerWithCreds:
                        {
                            // These defaults describe a non-guest agent. They stay 0, false and
                            // empty when Force is set or when the lookup finds no guest agent.
                            uint guestAgentProviderID = 0;
                            bool isGuestAgent = false;
                            String agentId = string.Empty;

                            // The lookup is filtered by the given site and server, with an empty
                            // name and all server types.
                            if (InputModel.Force == false)
                            {
                                List<RASAgentInfo> lstInfo = new List<RASAgentInfo>();
                                StatusProcessHelper.GetAgentInfoByServerAndName(lstInfo, InputModel.SiteId, InputModel.Server, string.Empty, RASServerType.All);
                                // Any VDI template entry throws before any operation runs. If
                                // several guest entries match, the last one's ID and provider are
                                // the ones used.
                                foreach (RASAgentInfo info in lstInfo)
                                {

                                    if (info.ServerType == RASServerType.VDITemplate)
                                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_NotImplemented, ResourceName.IDS_UPDATING_OR_REMOVING_NOT_SUPPORTED_YET, info.GetAgentServerName());

                                    if (info.ServerType == RASServerType.Guest)
                                    {
                                        // The cast assumes every Guest-typed entry is a
                                        // GuestAgentInfo. Any other type would make it throw
                                        // InvalidCastException.
                                        GuestAgentInfo guestInfo = ((GuestAgentInfo)info);
                                        isGuestAgent = true;
                                        agentId = guestInfo.Id;
                                        guestAgentProviderID = guestInfo.ProviderId;
                                    }
                                }
                            }

                            // Exactly one operation runs for the named server, with any guest
                            // details found above.
                            StatusProcessHelper.PerformRASAgentOP(InputModel.Server, InputModel.SiteId, InputModel.m_Uninstall, InputModel.Username, strPassword, isGuestAgent, guestAgentProviderID, agentId);
                        }
                        break;

                    case ParameterSets.InputObject:
                    case ParameterSets.InputObjectWithCreds:
                        {
                            // Unlike the server path, a VDI template here is logged as a warning
                            // and skipped instead of stopping the whole command.
                            foreach (RASAgentInfo info in InputModel.InputObject)
                            {
                                if (info.ServerType == RASServerType.VDITemplate)
                                {
                                    CurrentSession.Log("Updating/Removing RAS agent of VDI Template (" + info.GetAgentServerName() + ") is not supported yet!", LogLevel.Warning);
                                    continue;
                                }

                                // A failure for one agent is logged and the loop goes on.
                                // BeginProcess still returns null normally even if every agent
                                // failed.
                                try
                                {
                                    if (info.ServerType == RASServerType.Guest)
                                    {
                                        GuestAgentInfo guestInfo = ((GuestAgentInfo)info);

                                        // For guest agents the target is guestInfo.Server rather
                                        // than GetAgentServerName, along with the guest's own
                                        // provider and ID.
                                        StatusProcessHelper.PerformRASAgentOP(guestInfo.Server, InputModel.SiteId, InputModel.m_Uninstall, InputModel.Username, strPassword, true, guestInfo.ProviderId, guestInfo.Id);
                                    }
                                    else
                                    {
                                        // Non-guest agents use provider 0 and an empty agent ID,
                                        // which matches the defaults on the server path.
                                        StatusProcessHelper.PerformRASAgentOP(info.GetAgentServerName(), InputModel.SiteId, InputModel.m_Uninstall, InputModel.Username, strPassword, false, 0, string.Empty);
                                    }
                                }
                                catch(Exception e)
                                {
                                    CurrentSession.Log(e.Message, LogLevel.Warning);
                                    // Allow the process to continue installing an update onto other Agents if any one Agent fails for any reason
                                    continue;
                                }                                
                            }
                        }
                        break;

                    default:
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
                }

                // Success returns no data on every path. Errors surface only as exceptions or
                // logged warnings.
                return null;
            }
        }

        [SignalRCommand(Verb.Invoke, Nouns.UpdateAgent, typeof(InvokeUpdateAgentProc), typeof(ExecuteAgentProcModel), APIVersion.v5)]
        public class InvokeUpdateAgentProc : ExecuteAgentProc
        {
            public InvokeUpdateAgentProc(Context context) : base(context)
            {
            }

            /// <summary>
            /// Marks the operation as an update by clearing the uninstall flag that BeginProcess
            /// forwards.
            /// </summary>
            protected override void PreProcess()
            {
                InputModel.m_Uninstall = false;
            }
        }

        [SignalRCommand(Verb.Invoke, Nouns.RemoveAgent, typeof(InvokeRemoveAgentProc), typeof(ExecuteAgentProcModel), APIVersion.v5)]
        public class InvokeRemoveAgentProc : ExecuteAgentProc
        {
            public InvokeRemoveAgentProc(Context context) : base(context)
            {
            }

            /// <summary>
            /// Marks the operation as a removal by setting the uninstall flag that BeginProcess
            /// forwards.
            /// </summary>
            protected override void PreProcess()
            {
                InputModel.m_Uninstall = true;
            }
        }
    }
}
