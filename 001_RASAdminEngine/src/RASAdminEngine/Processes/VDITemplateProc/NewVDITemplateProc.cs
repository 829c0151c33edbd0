using System;
using System.Security;
using Newtonsoft.Json;
using System.Management.Automation;
using System.Collections.Generic;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.VDITemplateProc
{
	/// <summary>
	/// Input model for turning a VM into a VDI template. UpdateObject reads m_VMObj and
	/// m_templateName, which are set by NewVDITemplateProc.BeginProcess rather than by parameter
	/// binding. If m_VMObj is unset, reading its VDIHostId throws.
	/// </summary>
	public class NewVDITemplateProcModel : BaseInputModel<VDITemplate>
	{
		internal VM m_VMObj;
		internal string m_templateName;

		//Core Parameters
		///<Summary>ID of the VDI Host (ESXi Server)</Summary>
		[Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
		[RASAdminEngine.Core.Attributes.ValidateRange(1u, 0xFFFFFFFFu)]
		public uint VDIHostId { get; set; }
		
		///<Summary>ID of the VDI Guest (ESXi VM) to convert to a VDI Template</Summary>
		[Parameter(ParameterSetName = "Id", Mandatory = true, Position = 1)]
		[Alias("VMId")]
		[RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
		public string VDIGuestId { get; set; }
		
		///<Summary>Target instance of the VDIGuest (VM) to be converted to a VDI Template</Summary>
		[Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
		public VM InputObject { get; set; }
		
		///<Summary>Name of the final VDI Template that will be created.</Summary>
		[Parameter(Mandatory = false)]
		[RASAdminEngine.Core.Attributes.ValidateLength(1, 255)]
		[Alias("TemplateName")]
		public string Name { get; set; }
		///<Summary>Format of the guest name pattern, syntax is prefix or prefix-%ID:n% or prefix-%DATE:format%.  Prefix cannot contain the period .' character or any of the following characters: \ / : * ? " < > |  ~  ! @ # $ % ^ & ( ) +  { } ' , ;  =  [ ]  also the name must not end with '-'  its also the name must not consist entirely of digits. The %ID:n% provides an ID number of 'n' digits whereas %DATE:format% and describes a computer name based on the provisioning date. A guest name created form the %DATE:format%  format, takes the form prefix-yyMMddnnn, where the yyMMdd values are determined by the date and nnn is a sequential number beginning with 000.</Summary>
		[Parameter(Mandatory = false)]
		public string GuestNameFormat { get; set; }
		///<Summary>Maximum number of virtual machines (VMs) allowed for the current VDI Pool.</Summary>
		[Parameter(Mandatory = false)]
		public uint? MaxGuests { get; set; }
		///<Summary>Number of pre-created virtual machines (VMs), typically used for a faster login-to-desktop experience on first login.</Summary>
		[Parameter(Mandatory = false)]
		public uint? PreCreatedGuests { get; set; }
		///<Summary>Initial guests (VMs) to be created per batch from this VDI Pool template. ONLY applies to VDI pools.</Summary>
		[Parameter(Mandatory = false)]
		public uint? GuestsToCreate { get; set; }

		///<Summary>Type of Desktop or VM (either VDIDesktop or RDSH) Default value is: VDIDesktop</Summary>
		[Parameter(Mandatory = false)]
		public VDITemplateType TemplateType { get; set; } = VDITemplateType.VDIDesktop;
		///<Summary>Indicate preparation tool to be used between RASPrep and Sysprep(available only for VDIDesktop). Default value is: RASPrep</Summary>
		[Parameter(Mandatory = false)]
		public VDIImagePrepTool ImagePrepTool { get; set; } = VDIImagePrepTool.RASPrep;
		///<Summary>Indicate if the VDI Pool Type is a Full Clone or Linked Clone. Default value is: FullClone</Summary>
		[Parameter(Mandatory = false)]
		public VDICloneMethod CloneMethod { get; set; } = VDICloneMethod.FullClone;

		//Required Parameters based on the above Options
		///<Summary>The name of the new guest owner</Summary>
		[Parameter(Mandatory = true)]
		[RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
		public string OwnerName { get; set; }
		///<Summary>The name of the new guest organization</Summary>
		[Parameter(Mandatory = true)]
		[RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
		public string Organization { get; set; }
		///<Summary>Joins the FQN [i.e. Domain.com] of the Domain to join.</Summary>
		[Parameter(Mandatory = true)]
		[RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
		[Alias("JoinDomain")]
		public string Domain { get; set; }
		///<Summary>Domain administrator account username to use for joining VDI guest(s) to the domain. If Administrator is not provided, the template username will be used instead to join the domain.</Summary>
		[Parameter(Mandatory = true)]
		[Alias("DomainAdmin")]
		[RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
		public string Administrator { get; set; }
		///<Summary>Domain password to use for joining VDI guest(s) to the domain. If DomainPassword is not provided, the template password will be used instead to join the domain.</Summary>
		[Parameter(Mandatory = true)]
		[RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
		[JsonConverter(typeof(SecureStringConverter))]
		public SecureString DomainPassword { get; set; }
		///<Summary>Domain administrator password for the username (-Administrator or -DomainAdmin of the remote host).</Summary>
		[Parameter(Mandatory = true)]
		[JsonConverter(typeof(SecureStringConverter))]
		[RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
		public SecureString AdminPassword { get; set; }

		//Optional Parameters based on the above Options
		///<Summary>The ID of the VM Folder to be used to deploy guest(s) to. To get the list of VM Folder IDs use: Get-VDIHost -Id $hostId -ListResourcePools Format: resgroup-n</Summary>
		[Parameter(Mandatory = false)]
		[RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
		public string FolderId { get; set; }
		///<Summary>The name path of the VM Folder to be used to deploy guest(s) to. To get VM Folder paths use: Get-VDIHost -Id $hostId -ListResourcePools</Summary>
		[Parameter(Mandatory = false)]
		[RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
		[Alias("FolderNamePath")]
		public string FolderName { get; set; }
		///<Summary>The ID of the VM Host Pool to be used to deploy guest(s) to. To get the list of VM Host Pool IDs use: Get-VDIHost -Id $hostId -ListResourcePools Format: Domain-cn</Summary>
		[Parameter(Mandatory = false)]
		[RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
		[Alias("PoolId")]
		public string NativePoolId { get; set; }
		///<Summary>The name of the VM Host Pool to be used to deploy guest(s) to.</Summary>
		[Parameter(Mandatory = false)]
		[RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
		[Alias("PoolName")]
		public string NativePoolName { get; set; }
		///<Summary>The ID of the VM Host to be used to deploy guest(s) to.</Summary>
		[Parameter(Mandatory = false)]
		[RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
		public string PhysicalHostId { get; set; }
		///<Summary>The name of the VM Host to be used to deploy guest(s) to.   If not specified along with PhysicalHostId, one of the suitable hosts (hosts with the available resources) will be associated with this VDI Pool.</Summary>
		[Parameter(Mandatory = false)]
		[RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
		public string PhysicalHostName { get; set; }
		///<Summary>Distinguished Name of the target OU where the template guest(s) will be joined to in the domain. This will automatically update the DN based on the new template name.  If this parameter is not specified, join domain will add the new computer to the default Computers container of MyDomain.com or to the Computers container of the domain controller on which you run the cmdlet.  The target OU will be automatically set to the same DN as the template VM but with updated member name.  Example: CN=Template-01,OU=IT,DC=Domain,DC=Com</Summary>
		[Parameter(Mandatory = false)]
		[RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
		public string TargetOU { get; set; }

		//Optional Parameters for preperation with local credentials
		///<Summary>Username (normally administrator) to be used for Image preparation on the template VM/Host. Admin must be provided in '[domain\]User' format.</Summary>
		[Parameter(Mandatory = false)]
		[RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
		public string Username { get; set; }
		///<Summary>Password for for Image preparation on the template VM/Host.</Summary>
		[Parameter(Mandatory = false)]
		[RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
		[JsonConverter(typeof(SecureStringConverter))]
		public SecureString Password { get; set; }
		///<Summary>A switch to indicate whether to restart the remote host/VM or not. By default, template guest will be restarted. Note: Current RASPrep only supports RASPrep image prep</Summary>
		[Parameter(Mandatory = false)]
		public SwitchParameter NoRestart { get; set; }
		///<Summary>A new name of the remote host/VM to be used with SysPrep, up to 15 characters in length. Remove any box file extensions from when using Packer generated boxes. Example: WIN78X64ENT</Summary>
		[Parameter(Mandatory = false)]
		[RASAdminEngine.Core.Attributes.ValidateLength(1,255)]
		public string ComputerName { get; set; }
		
		/// <summary>
		/// Order matters here: template type defaults first, then user overrides, then range
		/// checks, so the checks see the final merged values.
		/// </summary>
		public override Boolean UpdateObject(VDITemplate model)
		{
			//Set Default for VD Pool
			if (TemplateType == VDITemplateType.RDSH)
			{	//RDSH Pool Limit is 10
				// RDSH defaults to 1 pre-created guest and 1 guest per batch.
				model.MaxGuests = 10;
				model.PreCreatedGuests = 1;
				model.GuestsToCreate = 1;
			}
			else
			{	//VDI Pool Limit is 20
				// VDI defaults to 3 pre-created guests and 3 guests per batch.
				model.MaxGuests = 20;
				model.PreCreatedGuests = 3;
				model.GuestsToCreate = 3;
			}
			
			model.Enabled = true;
			model.TemplateType = TemplateType;
			model.IsRASPrep = ImagePrepTool == VDIImagePrepTool.RASPrep;
			model.OwnerName = OwnerName;
			model.Organization = Organization;
			model.Domain = Domain;
			
			// Passwords go through GetEncPassword with the current session instead of being stored
			// as SecureString.
			model.DomainPassword = model.GetEncPassword(ParentProcess.GetSession(), DomainPassword);
			model.Administrator = Administrator;
			model.AdminPassword = model.GetEncPassword(ParentProcess.GetSession(), AdminPassword);
			
			model.LinkedClone = (CloneMethod == VDICloneMethod.LinkedClone);
			model.PassUnicode = true;
			model.Name = m_templateName;
			model.VDIHostId = m_VMObj.VDIHostId;
			
			// Overrides are applied one by one over the type defaults. For example, RDSH with
			// -MaxGuests 5 keeps PreCreatedGuests 1 and GuestsToCreate 1.
			if (MaxGuests != null) { model.MaxGuests = (uint)MaxGuests; }
			if (PreCreatedGuests != null) { model.PreCreatedGuests = (uint)PreCreatedGuests; }
			if (GuestsToCreate != null) { model.GuestsToCreate = (uint)GuestsToCreate; }
			
			// Because defaults and overrides mix, a lone override can conflict. VDI type with
			// -MaxGuests 2 keeps the default PreCreatedGuests of 3 and throws unless
			// -PreCreatedGuests is lowered too.
			if (model.MaxGuests < model.PreCreatedGuests)
			{
				throw new RASOperationException("Maximum number of guests [" + model.MaxGuests
					    + "] should not be less than pre-created guests [" + model.PreCreatedGuests + "]", RASErrorCategory.InvalidOperation);
			}
			if (model.MaxGuests < model.GuestsToCreate)
			{
				throw new RASOperationException("Maximum number of guests [" + model.MaxGuests
					    + "] should not be less than the guests to create [" + model.GuestsToCreate + "]", RASErrorCategory.InvalidOperation);
			}
			
			// Unset folder, pool and host fields are stored as empty strings, never null.
			model.FolderId = FolderId;
			if (model.FolderId == null)
			{
				model.FolderId = "";
			}
			
			model.FolderName = FolderName;
			if (model.FolderName == null)
			{
				model.FolderName = "";
			}

			model.NativePoolId = NativePoolId;
			if (model.NativePoolId == null)
			{
				model.NativePoolId = "";
			}
			
			model.NativePoolName = NativePoolName;
			if (model.NativePoolName == null)
			{
				model.NativePoolName = "";
			}
			
			model.PhysicalHostId = PhysicalHostId;
			if (model.PhysicalHostId == null)
			{
				model.PhysicalHostId = "";
			}
			
			model.PhysicalHostName = PhysicalHostName;
			if (model.PhysicalHostName == null)
			{
				model.PhysicalHostName = "";
			}
			
			// With no format given, guest names come from the template name. For example, template
			// "Win10" gets "Win10-%ID:3%", a three-digit ID suffix.
			if (!String.IsNullOrEmpty(GuestNameFormat))
			{
				model.GuestNameFormat = GuestNameFormat;
			}
			else
			{	//Use Template Name as bases for GuestNameFormat
				model.GuestNameFormat = m_templateName + "-%ID:3%";
			}
			
			// Applied only when TargetOU is given. It uses model.Domain, so it must stay after
			// Domain is assigned. The helper's error text is passed on in the exception.
			if (!String.IsNullOrEmpty(TargetOU))
			{
				string err;
				if (! model.SetDomainOU(ParentProcess.GetSession(), model.Domain, TargetOU, out err))
				{
					throw new RASOperationException("Error setting TargetOU: " + err, RASErrorCategory.InvalidOperation);
				}
			}
			return true;
		}
		
		public override string DefaultParameterSetName()
		{
			return "Id";
		}
		
		/// <summary>
		/// Accepts everything; the real checks happen in UpdateObject and BeginProcess.
		/// </summary>
		public override Boolean Validate()
		{
			return true;
		}
	}

	public class NewVDITemplateProc : BaseProcess<NewVDITemplateProcModel>
	{
		//Process Helper classes
		RASAdminEngine.Core.Process.VDIProcessHelper
		VDIProcessHelper;

		public NewVDITemplateProc(RASAdminEngine.Core.Context context) : base (context)
		{
			//Init Process Helper classes
			VDIProcessHelper
			= new
			RASAdminEngine.Core.Process.VDIProcessHelper(CurrentSession);
		}

		/// <summary>
		/// Resolves the VM, rejects VMs that are already templates, picks and checks the template
		/// name, then hands everything to AddVDITemplateObj.
		/// </summary>
		protected override Object BeginProcess()
		{
			switch (InputModel.ParameterSetName)
			{
			case "Id":
				// The VM list is filtered by host and site. Only an exact single match is used;
				// zero or several matches leave m_VMObj null and reach the not-found error below.
				VDIHost VDIHostObj = (VDIHost)VDIProcessHelper.GetListObjByID(RASObjects.VDIHost, InputModel.VDIHostId, true);
				List<VM> vmObjs = VDIProcessHelper.GetVMList(InputModel.VDIGuestId, VDIHostObj.Id, VDIHostObj.SiteId);
				if (vmObjs.Count == 1)
				{
					InputModel.m_VMObj = vmObjs[0];
				}
				break;
			case "InputObject":
				InputModel.m_VMObj = InputModel.InputObject;
				break;
			default:
				throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
			}

			if (InputModel.m_VMObj == null)
			{
				throw new RASOperationException("VM object was not found", RASErrorCategory.ObjectNotFound);
			}
			// A VM already marked as a template cannot be converted again.
			if (InputModel.m_VMObj.IsTemplate)
			{
				throw new RASOperationException("Selected VDI Guest is already converted to a Template", RASErrorCategory.InvalidOperation);
			}

			// Falls back to the VM's own name when -Name is null or empty. Either source must pass
			// VerifyTemplateName.
			InputModel.m_templateName = InputModel.Name;
			if (String.IsNullOrEmpty(InputModel.m_templateName))
			{
				InputModel.m_templateName = InputModel.m_VMObj.Name;
			}
			if (! VDITemplate.VerifyTemplateName(InputModel.m_templateName))
			{
				throw new RASOperationException("Invalid Template name: May contain letters (A-Z), numbers (0-9) and hyphens (-) ONLY. The name must not consist entirely of digits.", RASErrorCategory.InvalidOperation);
			}
			
			// Converted to plain text only when a non-empty password is given; otherwise null is
			// passed on.
			string pwd = null;
			if (InputModel.Password != null && InputModel.Password.Length > 0)
			{
				pwd = ProcessHelpers.SecureStringToString(InputModel.Password);
			}
			
			// NoRestart is inverted here, so the restart flag is true unless the switch is set.
			return VDIProcessHelper.AddVDITemplateObj(InputModel, InputModel.m_templateName,
			                                          InputModel.m_VMObj.VDIHostId, InputModel.m_VMObj.SiteId, InputModel.m_VMObj.Id, InputModel.ComputerName, 
			                                          InputModel.Username, pwd, ! InputModel.NoRestart);
		}
	}
}
