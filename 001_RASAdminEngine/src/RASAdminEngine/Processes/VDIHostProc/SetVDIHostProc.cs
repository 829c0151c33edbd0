/*
 * Defines the input for changing an existing VDI host and the process that applies it. The host is
 * chosen by name and site, by id, or by a piped VDIHost object. Every setting parameter is
 * optional, but Validate requires at least one of them. UpdateObject copies only the given values
 * onto the stored host, keeps DirectAddress in step with a server rename, and allows at most one
 * of AutoPreferredPA, PreferredPAId and PreferredPAObj. SetVDIHostProc first checks that automatic
 * PA selection has at least three PAs in the site, then updates the host through
 * ListsProcessHelper and returns nothing.
 */
using System;
using System.Security;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core;
using Newtonsoft.Json;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.VDIHostProc
{
    public class SetVDIHostProcModel : BaseInputModel<VDIHost>
    {
        [Parameter(ParameterSetName = "Server", Mandatory = true, Position = 0)]
        [@ValidateLength(1, 255)]
        [HiddenInREST]
        public string Server
        {
            get;
            set;
        }

        /// <summary>
        /// Used to find the host by name and also, in BeginProcess, to choose the site whose PAs
        /// are counted.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [@ValidateRange(1u, 4294967295u)]
        [HiddenInREST]
        public uint SiteId
        {
            get;
            set;
        }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [@ValidateRange(1u, 4294967295u)]
        [HiddenInREST]
        public uint Id
        {
            get;
            set;
        }

        /// <summary>
        /// Takes the host from the pipeline; BeginProcess passes its Id for the lookup.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [HiddenInREST]
        public VDIHost InputObject
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable so that an omitted value leaves the host unchanged, while true or false is
        /// applied as given; the nullable parameters below follow the same rule.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("Enable")]
        public bool? Enabled
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        [@ValidateLength(1, 255)]
        public string NewServer
        {
            get;
            set;
        }

        /// <summary>
        /// ValidateLength allows an empty string here, which UpdateObject stores and so clears the
        /// field. Validate, however, does not count an empty value as a change on its own.
        /// </summary>
        [Parameter(Mandatory = false)]
        [@ValidateLength(0, 255)]
        public string Description
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        [@ValidateLength(0, 255)]
        public string DirectAddress
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        [@ValidateRange(1u, 65535u)]
        public Nullable<uint> Port
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        [@ValidateRange(1u, 1000u)]
        public Nullable<uint> MaxGuests
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public Nullable<HypervisorType> VDIType
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        [@ValidateNotNullOrEmpty]
        public string VDIUsername
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        [@ValidateNotNullOrEmpty]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString VDIPassword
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

        [Parameter(Mandatory = false)]
        [@ValidateRange(0u, 65535u)]
        public Nullable<uint> VDIPort
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public Nullable<AllowURLAndMailRedirection> AllowURLAndMailRedirection
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public Nullable<bool> SupportShellURLNamespaceObjects
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public Nullable<bool> AllowFileTransfer
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        [Alias("RemoveClientName")]
        public Nullable<bool> RemoveClientNameFromPrinterName
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        [Alias("RemoveSessionNumber")]
        public Nullable<bool> RemoveSessionNumberFromPrinterName
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        public Nullable<PrnNameFormat> PrinterNameFormat
        {
            get;
            set;
        }

        /// <summary>
        /// Requests automatic PA choice, which UpdateObject stores on the host as PreferredPAId 0.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter AutoPreferredPA { get; set; }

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

        public override string DefaultParameterSetName()
        {
            return "Server";
        }

        public override bool UpdateObject(VDIHost model)
        {
            if (Enabled.HasValue)
                model.Enabled = Enabled.GetValueOrDefault();
            if (NewServer != null)
            {
                // When DirectAddress matched the old server name, it follows the rename. For
                // example, Server "h1", DirectAddress "h1" and NewServer "h2" leave both as "h2",
                // while a DirectAddress of "x" stays "x".
                if (model.Server == model.DirectAddress)
                    model.DirectAddress = NewServer;
                model.Server = NewServer;
            }
            // Applied after the rename step, so an explicit DirectAddress overrides the one
            // carried over from NewServer.
            if (DirectAddress != null)
                model.DirectAddress = DirectAddress;
            if (Description != null)
                model.Description = Description;
            if (Port.HasValue)
                model.Port = Port.GetValueOrDefault();
            if (VDIType.HasValue)
                model.VDIType = VDIType.GetValueOrDefault();
            // An empty SecureString is ignored, so the stored password is only replaced by a
            // non-empty one.
            if (VDIPassword != null && VDIPassword.Length > 0)
                model.SetPassword(ParentProcess.GetSession(), VDIPassword);
            if (VDIUsername != null)
                model.VDIUsername = VDIUsername;
            if (MaxGuests.HasValue)
                model.MaxGuests = MaxGuests.GetValueOrDefault();
            if (VDIAgent != null)
            {
                model.VDIAgent = VDIAgent;
                // Same rule as for a new host: a whitespace-only agent is stored but clears
                // UseDedicatedVDIAgent.
                model.UseDedicatedVDIAgent = !string.IsNullOrWhiteSpace(VDIAgent);
            }
            if (VDIPort.HasValue)
                model.VDIPort = VDIPort.GetValueOrDefault();
            if (AllowURLAndMailRedirection.HasValue)
                model.AllowURLAndMailRedirection = AllowURLAndMailRedirection.GetValueOrDefault();
            if (SupportShellURLNamespaceObjects.HasValue)
                model.SupportShellURLNamespaceObjects = SupportShellURLNamespaceObjects.GetValueOrDefault();
            if (AllowFileTransfer.HasValue)
                model.AllowFileTransfer = AllowFileTransfer.GetValueOrDefault();
            if (RemoveSessionNumberFromPrinterName.HasValue)
                model.RemoveSessionNumberFromPrinterName = RemoveSessionNumberFromPrinterName.GetValueOrDefault();
            if (RemoveClientNameFromPrinterName.HasValue)
                model.RemoveClientNameFromPrinterName = RemoveClientNameFromPrinterName.GetValueOrDefault();
            if (PrinterNameFormat.HasValue)
                model.PrinterNameFormat = PrinterNameFormat.GetValueOrDefault();
            // The three PA options are checked by whether they were bound, not by their values, so
            // any two of them together throw.
            if (BoundParameters.Contains("AutoPreferredPA") && BoundParameters.Contains("PreferredPAObj"))
                throw new RASOperationException("Cannot specify AutoPreferredPA and PreferredPAObj at the same time.", RASErrorCategory.InvalidOperation);
            if (BoundParameters.Contains("PreferredPAId") && BoundParameters.Contains("PreferredPAObj"))
                throw new RASOperationException("Cannot specify PreferredPAId and PreferredPAObj at the same time.", RASErrorCategory.InvalidOperation);
            if (BoundParameters.Contains("AutoPreferredPA") && BoundParameters.Contains("PreferredPAId"))
                throw new RASOperationException("Cannot specify AutoPreferredPA and PreferredPAId at the same time.", RASErrorCategory.InvalidOperation);
            // Zero is the value BeginProcess treats as automatic selection, the same as passing
            // PreferredPAId 0.
            if (AutoPreferredPA)
                model.PreferredPAId = 0;
            if (PreferredPAId.HasValue)
                model.PreferredPAId = PreferredPAId.GetValueOrDefault();
            // A PA object sets the id and, when the host has no dedicated agent, also replaces the
            // agent name with the PA's name. The exclusion checks above keep it from clashing with
            // the other two options.
            if (PreferredPAObj != null)
            {
                model.PreferredPAId = PreferredPAObj.Id;
                if (!model.UseDedicatedVDIAgent)
                {
                    model.VDIAgent = PreferredPAObj.GetObjectName();
                }
            }
            return true;
        }

        public override bool Validate()
        {
            // Throws only when none of the change parameters carries a value; an empty NewServer,
            // Description or DirectAddress counts as absent here.
            if (!this.Enabled.HasValue && this.Port == null && this.VDIUsername == null && this.VDIType == null && 
                this.MaxGuests == null && this.RemoveClientNameFromPrinterName == null && this.VDIPassword == null &&
                this.VDIPort == null && this.VDIAgent == null && AllowURLAndMailRedirection == null &&
                SupportShellURLNamespaceObjects == null && AllowFileTransfer == null && RemoveSessionNumberFromPrinterName == null &&
                string.IsNullOrEmpty(this.NewServer) && string.IsNullOrEmpty(Description) && 
                string.IsNullOrEmpty(DirectAddress) && PrinterNameFormat == null && !AutoPreferredPA && PreferredPAObj == null && PreferredPAId == null)
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class SetVDIHostProc : BaseProcess<SetVDIHostProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;
        public SetVDIHostProc(Core.Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(this.CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Automatic selection is requested either by the switch or by PreferredPAId 0. For
            // example, with two PAs in the site the call throws, and with three it goes on. This
            // check runs before the update call below.
            if ((InputModel.PreferredPAId != null && InputModel.PreferredPAId == 0) || InputModel.AutoPreferredPA.IsPresent)
            {
                // Check the minimum count for auto preferred PA
                if (ListsProcessHelper.GetListOfListObj(RASObjects.PA, InputModel.SiteId).Count < 3)
                {
                    throw new RASOperationException("Cannot specify Automatic preferred PA if number of PAs is less then 3.", RASErrorCategory.InvalidOperation);
                }
            }
            // Each branch passes the model to ListsProcessHelper, which locates the host by name
            // within SiteId or by id.
            switch (this.InputModel.ParameterSetName)
            {
                case "Server":
                    ListsProcessHelper.UpdateRASObjByName(InputModel, RASObjects.VDIHost, InputModel.SiteId,
                        this.InputModel.Server, true);
                    break;

                case "Id":
                    ListsProcessHelper.UpdateRASObjByID(InputModel, RASObjects.VDIHost, InputModel.Id, true);
                    break;

                case "InputObject":
                    // For a piped host, only its Id is passed to locate the stored host.
                    ListsProcessHelper.UpdateRASObjByID(InputModel, RASObjects.VDIHost, InputModel.InputObject.Id, true);
                    break;

                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
            return null;
        }
    }

}
