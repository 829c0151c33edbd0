/*
 * Defines the input for creating a VDI host and the process that adds it. The model offers four
 * parameter sets: plain server or Azure, each with or without a separate Username and Password.
 * Validate ties the Azure sets to the Azure hypervisor type. UpdateObject copies the given values
 * onto the new VDIHost, filling Server and DirectAddress only where they are still empty, and lets
 * a preferred PA object override the PA id and, when there is no dedicated agent, the agent name.
 * NewVDIHostProc converts the optional password to plain text and hands the model to
 * ListsProcessHelper.AddListObj, whose result it returns.
 */
using System;
using System.Management.Automation;
using System.Security;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.VDIHostProc
{
    public class NewVDIHostProcModel : BaseInputModel<VDIHost>
    {
        /// <summary>
        /// The new modifier hides an inherited member of the same name, so this class's
        /// parameter-set attributes and DefaultParameterSetName use the "Server" value declared
        /// here.
        /// </summary>
        new private const string ServerParameterSetName = "Server";
        private const string ServerWithCredsParameterSetName = "ServerWithCreds";
        private const string AzureParameterSetName = "Azure";
        private const string AzureWithCredsParameterSetName = "AzureWithCreds";

        [Parameter(Mandatory = true, Position = 0)]
        [@ValidateLength(1, 255)]
        public string Server
        {
            get;
            set;
        }

        [Parameter(Mandatory = false, Position = 1)]
        [@ValidateRange(1u, 4294967295u)]
        public uint SiteId
        {
            get;
            set;
        }

        [Parameter(Mandatory = true, Position = 2)]
        public HypervisorType VDIType
        {
            get;
            set;
        }

        /// <summary>
        /// Only offered in the Server and Azure sets; in the two WithCreds sets it stays unset,
        /// which BeginProcess turns into an install request.
        /// </summary>
        [Parameter(ParameterSetName = ServerParameterSetName, Mandatory = false)]
        [Parameter(ParameterSetName = AzureParameterSetName, Mandatory = false)]
        [HiddenInREST]
        public SwitchParameter NoInstall
        {
            get;
            set;
        }

        [Parameter(Mandatory = true)]
        [@ValidateNotNullOrEmpty]
        public string VDIUsername
        {
            get;
            set;
        }

        [Parameter(Mandatory = true)]
        [@ValidateNotNullOrEmpty]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString VDIPassword
        {
            get;
            set;
        }

        /// <summary>
        /// Username and Password are mandatory in the two WithCreds sets and absent from the
        /// others, where BeginProcess passes null for both.
        /// </summary>
        [Parameter(ParameterSetName = ServerWithCredsParameterSetName, Mandatory = true)]
        [Parameter(ParameterSetName = AzureWithCredsParameterSetName, Mandatory = true)]
        [@ValidateNotNullOrEmpty]
        [HiddenInREST]
        public string Username
        {
            get;
            set;
        }

        [Parameter(ParameterSetName = ServerWithCredsParameterSetName, Mandatory = true)]
        [Parameter(ParameterSetName = AzureWithCredsParameterSetName, Mandatory = true)]
        [JsonConverter(typeof(SecureStringConverter))]
        [@ValidateNotNullOrEmpty]
        [HiddenInREST]
        public SecureString Password
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        [@ValidateNotNullOrEmpty]
        public string VDIAgent
        {
            get;
            set;
        }

        /// <summary>
        /// Only available in the two non-Azure sets, so an Azure host never receives a port through
        /// this parameter.
        /// </summary>
        [Parameter(ParameterSetName = ServerParameterSetName, Mandatory = false)]
        [Parameter(ParameterSetName = ServerWithCredsParameterSetName, Mandatory = false)]
        [@ValidateRange(0u, 65535u)]
        public Nullable<uint> VDIPort
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public RASAgentOSType VDIAgentOStype { get; set; } = RASAgentOSType.Win32;

        [Parameter(Mandatory = false)]
        [HiddenInREST]
        public PA PreferredPAObj
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public Nullable<uint> PreferredPAId
        {
            get;
            set;
        }

        [Parameter(ParameterSetName = AzureParameterSetName, Mandatory = true)]
        [Parameter(ParameterSetName = AzureWithCredsParameterSetName, Mandatory = true)]
        [@ValidateNotNullOrEmpty]
        public string TenantID
        {
            get;
            set;
        }

        [Parameter(ParameterSetName = AzureParameterSetName, Mandatory = true)]
        [Parameter(ParameterSetName = AzureWithCredsParameterSetName, Mandatory = true)]
        [@ValidateNotNullOrEmpty]
        public string SubscriptionID
        {
            get;
            set;
        }

        public override string DefaultParameterSetName()
        {
            return ServerParameterSetName;
        }

        public override bool UpdateObject(VDIHost model)
        {
            // Every new host starts enabled, whatever the input.
            model.Enabled = true;
            if (VDIUsername != null)
                model.VDIUsername = VDIUsername;
            if (VDIPassword.Length > 0)
                model.SetPassword(ParentProcess.GetSession(), VDIPassword);
            // A VDIType whose value is zero is not copied, which leaves the model's existing type.
            if (VDIType != 0)
                model.VDIType = VDIType;
            if (VDIAgent != null)
            {
                model.VDIAgent = VDIAgent;
                // An agent that is empty or only whitespace is still stored but marks the host as
                // not using a dedicated agent; for example "  " sets UseDedicatedVDIAgent to
                // false.
                model.UseDedicatedVDIAgent = !string.IsNullOrWhiteSpace(VDIAgent);
            }
            if (VDIPort.HasValue)
                model.VDIPort = VDIPort.GetValueOrDefault();

            // Runs after the agent is set above but before the preferred PA step, so DirectAddress
            // takes the VDIAgent value as it stands here. Azure hosts keep an empty DirectAddress.
            if (model.DirectAddress == "" && VDIType != HypervisorType.Azure)
            {
                model.DirectAddress = model.VDIAgent;
            }
            if (model.Server == "")
                model.Server = Server;

            // Without a PreferredPAId the model keeps its current id, because GetValueOrDefault
            // falls back to the model's own value.
            model.PreferredPAId = PreferredPAId.GetValueOrDefault(model.PreferredPAId);
            // A PA object wins over PreferredPAId, and when the host has no dedicated agent the
            // PA's name also becomes the agent.
            if (PreferredPAObj != null)
            {
                model.PreferredPAId = PreferredPAObj.Id;
                if (!model.UseDedicatedVDIAgent)
                {
                    model.VDIAgent = PreferredPAObj.GetObjectName();
                }
            }
            if (VDIType == HypervisorType.Azure)
            {
                model.AzureInfo.TenantID = TenantID;
                model.AzureInfo.SubscriptionID = SubscriptionID;
            }

            return true;
        }

        public override bool Validate()
        {
            // Example: VDIType Azure with the Server set throws the first error, and a non-Azure
            // VDIType with the AzureWithCreds set throws the second; matching pairs pass.
            bool isAzure = (ParameterSetName == AzureParameterSetName || ParameterSetName == AzureWithCredsParameterSetName);

            if (((VDIType == HypervisorType.Azure) && !isAzure))
                throw new RASOperationException("TenantID and SubscriptionID should be passed when creating an Azure VDI Hypervisor.", RASErrorCategory.InvalidOperation);
            else if (isAzure && (VDIType != HypervisorType.Azure))
                throw new RASOperationException("TenantID and SubscriptionID should NOT be passed when NOT creating an Azure VDI Hypervisor.", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class NewVDIHostProc : BaseProcess<NewVDIHostProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;
        public NewVDIHostProc(Core.Context context) : base(context)
        {
                ListsProcessHelper = new ListsProcessHelper(this.CurrentSession);
        }

        protected override object BeginProcess()
        {
            string passwordString = null;
            // The plain-text password stays null when no Password was bound or it is empty.
            if (InputModel.Password != null && InputModel.Password.Length > 0)
                passwordString = ProcessHelpers.SecureStringToString(InputModel.Password);
            // The NoInstall switch is inverted into the install flag, so leaving it out requests
            // installation.
            return ListsProcessHelper.AddListObj(InputModel, RASObjects.VDIHost, InputModel.SiteId, InputModel.Server,
                InputModel.VDIAgentOStype, !(bool)InputModel.NoInstall, InputModel.Username, passwordString);
        }
    }
}
