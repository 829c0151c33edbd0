using System;
using System.Security;
using Newtonsoft.Json;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.VDITemplateProc
{
	/// <summary>
	/// Input model for running a command on a VDI template, chosen by Name with SiteId, by Id, or
	/// by pipeline object.
	/// </summary>
	public class InvokeVDITemplateCmdProcModel : BaseInputModel
	{
		///<Summary>Name of the RDSH or VDI Template</Summary>
		[Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
		[RASAdminEngine.Core.Attributes.ValidateLength(1,255)]
		public string Name
		{
			get;
			set;
		}
		///<Summary>ID of the RDS Farm or VDI Access Group</Summary>
		[Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
		[RASAdminEngine.Core.Attributes.ValidateRange(1u, 0xFFFFFFFFu)]
		public UInt32 SiteId
		{
			get;
			set;
		}
		
		///<Summary>ID of the RDSH or VDI Template</Summary>
		[Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
		[RASAdminEngine.Core.Attributes.ValidateRange(1u, 0xFFFFFFFFu)]
		public UInt32 Id
		{
			get;
			set;
		}
		
		///<Summary>Target instance of the RDSH or VDI Template</Summary>
		[Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
		public VDITemplate InputObject
		{
			get;
			set;
		}
		
		///<Summary>Command to invoke for the specified RDSH or VDI Template. Command values: EnterMaintenance, ExitMaintenance, RecreateGuests, CreateGuests. EnterMaintenance: to place RDSH or VDI Template in maintenance mode. ExitMaintenance: to place the RDSH or VDI Template out of maintenance mode. RecreateGuests: recreates the VDI Guest(s) to be identical to the source image/VM.</Summary>
		[Parameter(Mandatory=true)]
		public VDITemplateCmd Command
		{
			get;
			set;
		}
		
		///<Summary>Force stopping/resuming VDI Guests (VMs) while updating them.</Summary>
		[Parameter(Mandatory=false)]
		public SwitchParameter ForceStopUpdateGuests
		{
			get;
			set;
		}
		///<Summary>Number of new guests to create to the existant ones. This is only used with CreateGuests command</Summary>
		[Parameter(Mandatory=false)]
		[RASAdminEngine.Core.Attributes.ValidateRange(1u, 0xFFFFFFFFu)]
		public uint NoOfGuestsToCreate
		{
			get;
			set;
		} = 1;
		///<Summary>Re-creates only the selected VDI guest by ID.</Summary>
		[Parameter(Mandatory=false)]
		public string VDIGuestId
		{
			get;
			set;
		}
		///<Summary>Re-creates all VDI Guests of the specified VDI Template.</Summary>
		[Parameter(Mandatory=false)]
		public SwitchParameter RecreateAllGuests
		{
			get;
			set;
		}
		
		
		public override string DefaultParameterSetName()
		{
			return "Id";
		}
		
		/// <summary>
		/// RecreateGuests needs exactly one of -RecreateAllGuests or -VDIGuestId. The maintenance
		/// commands and CreateGuests accept neither. -ForceStopUpdateGuests is accepted only with
		/// the maintenance commands.
		/// </summary>
		public override Boolean Validate()
		{
			// The first inner clause catches the case where neither option is given, and the
			// second catches both given; together they enforce exactly one.
			if (this.Command == VDITemplateCmd.RecreateGuests &&
			    (
				! ((Boolean)RecreateAllGuests || !String.IsNullOrEmpty(VDIGuestId)) ||
				((Boolean)RecreateAllGuests && !String.IsNullOrEmpty(VDIGuestId))
			    )
			)
			{
				throw new RASOperationException("Invalid parameters - Either pass a 'VDIGuestId' or select to re-create all VDI Guests '-RecreateAllGuests'", RASErrorCategory.InvalidOperation);
			}
			if (
				(this.Command == VDITemplateCmd.EnterMaintenance || this.Command == RASAdminEngine.Core.VDITemplateCmd.ExitMaintenance ||
                 this.Command == VDITemplateCmd.CreateGuests) &&
				((Boolean)RecreateAllGuests || !String.IsNullOrEmpty(VDIGuestId))
			    )
			{
				throw new RASOperationException("Invalid parameters - '-VDIGuestId' and '-RecreateAllGuests' are ONLY used for RecreateGuests command.", RASErrorCategory.InvalidOperation);
			}
			
			if (
				(this.Command == VDITemplateCmd.RecreateGuests || this.Command == VDITemplateCmd.CreateGuests) &&
				((Boolean)ForceStopUpdateGuests)
			    )
			{
				throw new RASOperationException("Invalid parameters - '-ForceStopUpdateGuests' is ONLY used for EnterMaintenance/ExitMaintenance commands.", RASErrorCategory.InvalidOperation);
			}
			return true;
		}
	}

	public class InvokeVDITemplateCmdProc : BaseProcess<InvokeVDITemplateCmdProcModel>
	{
		//Process Helper classes
		RASAdminEngine.Core.Process.VDIProcessHelper
		VDIProcessHelper;

		public InvokeVDITemplateCmdProc(RASAdminEngine.Core.Context context) : base (context)
		{
			//Init Process Helper classes
			VDIProcessHelper
			= new
			RASAdminEngine.Core.Process.VDIProcessHelper(CurrentSession);
		}

		protected override Object BeginProcess()
		{
			VDITemplate template = null;

			switch (InputModel.ParameterSetName)
			{
			case "Name":
				template = (VDITemplate)VDIProcessHelper.GetListObjByName(RASObjects.VDITemplate, InputModel.SiteId, InputModel.Name, false);
				if (template == null)
				{
					throw new RASOperationException("VDI Template with name: " + InputModel.Name + " was not found!", RASErrorCategory.ObjectNotFound);
				}
				break;
			case "Id":
				template = (VDITemplate)VDIProcessHelper.GetListObjByID(RASObjects.VDITemplate, InputModel.Id, false);
				if (template == null)
				{
					throw new RASOperationException("VDI Template with ID: " + InputModel.Id + " was not found!", RASErrorCategory.ObjectNotFound);
				}
				break;
			case "InputObject":
				// The pipeline object is used as passed, without fetching it again from the
				// server.
				template = InputModel.InputObject;
				break;
			default:
				throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
			}
			if (template != null)
			{
				// There is no default case. A command outside these four does nothing, and the
				// method still returns null.
				switch (InputModel.Command)
				{
				case VDITemplateCmd.EnterMaintenance:
				case VDITemplateCmd.ExitMaintenance:
					// One case serves both maintenance commands; this flag picks the direction.
					bool enterMaintenance = InputModel.Command == VDITemplateCmd.EnterMaintenance;
					VDIProcessHelper.ToggleVDITemplateMaintenance(template, InputModel.ForceStopUpdateGuests, enterMaintenance);
					break;
				
				case VDITemplateCmd.RecreateGuests:
					VDIProcessHelper.RecreateVDITemplateGuests(template, InputModel.VDIGuestId, InputModel.RecreateAllGuests);
					break;
				
				case VDITemplateCmd.CreateGuests:
					VDIProcessHelper.CreateNewVDITemplateGuests(template, InputModel.NoOfGuestsToCreate);
					break;
				}
			}
			//No return value
			return null;
		}
	}
}
