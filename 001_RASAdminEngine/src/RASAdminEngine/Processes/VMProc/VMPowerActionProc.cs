/*
 * Implements the VM power commands. VMPowerActionProc does the shared work. It resolves the target
 * VM from Id and ProviderId or from a piped VM, looks it up again through VDIProcessHelper, and
 * rejects templates and actions that do not fit the VM's power state. It then sends the action.
 * Five subclasses, Start, Stop, Suspend, Reset and Restart, each register a command and set the
 * model's VMAction in PreProcess. BeginProcess needs that value set first, because the default
 * None is rejected.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Host;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.VMProc
{
    /// <summary>
    /// Both sets end with an Id and ProviderId pair: the Id set takes them directly, and the
    /// input-object set copies them from the piped VM in BeginProcess.
    /// </summary>
    public class VMPowerActionProcModel : BaseInputModel
    {
        [Parameter(Position = 0, ParameterSetName = ParamName_Id, Mandatory = true)]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint ProviderId { get; set; }

        [Parameter(Position = 1, ParameterSetName = ParamName_Id, Mandatory = true)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Id { get; set; }

        [Parameter(ParameterSetName = ParamName_InputObject, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public VM InputObject { get; set; }

        public override string DefaultParameterSetName() { return ParamName_Id; }

        /// <summary>
        /// It carries no Parameter attribute and is not public; the subclasses' PreProcess assigns
        /// it, and None remains otherwise.
        /// </summary>
        internal VMPowerAction VMAction { get; set; } = VMPowerAction.None;
    }
    /// <summary>
    /// It has no command registration of its own and is reached through the subclasses below.
    /// </summary>
    public class VMPowerActionProc : BaseProcess<VMPowerActionProcModel>
    {
        private readonly VDIProcessHelper VDIProcessHelper;

        public VMPowerActionProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(this.CurrentSession);
        }
        protected override Object BeginProcess()
        {
            //determine the VM to operate on
            switch (InputModel.ParameterSetName)
            {
                case ParamName_Id:
                    break;
                // The piped VM's Id and ProviderId overwrite the model's fields, so the lookup
                // below runs one path for both sets.
                case ParamName_InputObject:
                    InputModel.Id = InputModel.InputObject.Id;
                    InputModel.ProviderId = InputModel.InputObject.ProviderId;
                    break;
                default:
                    // Any other parameter set name is rejected before any lookup.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // The VM is fetched again, so the template and state checks below use what the helper
            // returns, not the piped object; the site argument is always 0 here.
            var VMs = VDIProcessHelper.GetVMList<BaseVM>(InputModel.Id, InputModel.ProviderId, 0);

            // An empty result raises not-found without naming the id.
            if (VMs.Count == 0)
            {
                //no VM with specified id is found
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_VM_NOT_FOUND);
            }

            // When several VMs match, only the first is acted on.
            var VM = VMs[0];

            // Template VMs are refused here with the IDS_FAILED_TO_DESERIALIZE resource, before
            // any state check.
            if (VM.m_IsTemplate)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_FAILED_TO_DESERIALIZE);
            }

            switch (InputModel.VMAction)
            {
                // Start refuses only a VM already in VMState.On; any other state proceeds.
                case VMPowerAction.Start:
                    //verify the VM is not alreay started
                    if (VM.m_State == VMState.On)
                    {
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_VM_ALREADY_POWERED_ON);
                    }
                    break;
                // The other four actions all require VMState.On. The error passes the action name
                // and the literal "VMAction" as parameters, for example "Suspend" and "VMAction".
                case VMPowerAction.Stop:
                case VMPowerAction.Reset:
                case VMPowerAction.Suspend:
                case VMPowerAction.Restart:
                    //verify the VM is powered on
                    if (VM.m_State != VMState.On)
                    {
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_VM_HAVE_TO_BE_POWERED_ON, InputModel.VMAction.ToString(), "VMAction");
                    }
                    break;
                // Reached with VMPowerAction.None, the value the model holds when no subclass has
                // set an action.
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_NO_POWER_ACTIONS_WAS_SPECIFIED);
            }

            //issue the command to the RDA
            VDIProcessHelper.VDIControlHostAction(VM.Id, VM.ProviderId, VM.SiteId, InputModel.VMAction);

            // Nothing is returned on success.
            return null;
        }

    }

    /// <summary>
    /// Starts the specified virtual machine. 
    /// </summary>
    [SignalRCommand("Start", "VM", typeof(StartVMProc), typeof(VMPowerActionProcModel), Core.Interfaces.APIVersion.v5)]
    public class StartVMProc : VMPowerActionProc
    {
        public StartVMProc(Context context) : base(context) { }
        /// <summary>
        /// Sets the action that BeginProcess checks and sends; the other four subclasses differ
        /// only in the value assigned and the command name registered.
        /// </summary>
        protected override void PreProcess()
        {
            InputModel.VMAction = VMPowerAction.Start;
        }
    }

    /// <summary>
    /// Stops the specified virtual machine. 
    /// </summary>
    [SignalRCommand("Stop", "VM", typeof(StopVMProc), typeof(VMPowerActionProcModel), Core.Interfaces.APIVersion.v5)]
    public class StopVMProc : VMPowerActionProc
    {
        public StopVMProc(Context context) : base(context) { }
        protected override void PreProcess()
        {
            InputModel.VMAction = VMPowerAction.Stop;
        }
    }

    /// <summary>
    /// Suspends the specified virtual machine.
    /// </summary>
    [SignalRCommand("Suspend", "VM", typeof(SuspendVMProc), typeof(VMPowerActionProcModel), Core.Interfaces.APIVersion.v5)]
    public class SuspendVMProc : VMPowerActionProc
    {
        public SuspendVMProc(Context context) : base(context) { }
        protected override void PreProcess()
        {
            InputModel.VMAction = VMPowerAction.Suspend;
        }
    }

    /// <summary>
    /// Restart the specified virtual machine immediately.
    /// </summary>
    [SignalRCommand("Reset", "VM", typeof(ResetVMProc), typeof(VMPowerActionProcModel), Core.Interfaces.APIVersion.v5)]
    public class ResetVMProc : VMPowerActionProc
    {
        public ResetVMProc(Context context) : base(context) { }
        /// <summary>
        /// Reset is checked the same way as Stop, Suspend and Restart: the VM must be on.
        /// </summary>
        protected override void PreProcess()
        {
            InputModel.VMAction = VMPowerAction.Reset;
        }
    }

    /// <summary>
    /// Reboot the guest within a specified virtual machine.
    /// </summary>    
    [SignalRCommand("Restart", "VM", typeof(RestartVMProc), typeof(VMPowerActionProcModel), Core.Interfaces.APIVersion.v5)]
    public class RestartVMProc : VMPowerActionProc
    {
        public RestartVMProc(Context context) : base(context) { }
        protected override void PreProcess()
        {
            InputModel.VMAction = VMPowerAction.Restart;
        }
    }

}
