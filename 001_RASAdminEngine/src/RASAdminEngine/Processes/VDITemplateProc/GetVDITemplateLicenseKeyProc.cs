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
	public class GetVDITemplateLicenseKeyProcModel : BaseInputModel<VDITemplate>
	{
		///<Summary>ID of the RDSH or VDI Template</Summary>
		[Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
		[RASAdminEngine.Core.Attributes.ValidateRange(1u, 0xFFFFFFFFu)]
		public uint Id {get; set;}
		
		///<Summary>Source instance of the RDSH or VDI Template</Summary>
		[Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
		public VDITemplate InputObject {get; set;}
		
		public override string DefaultParameterSetName()
		{
			return "Id";
		}
		
		/// <summary>
		/// Nothing is modified here; the method only returns true.
		/// </summary>
		public override Boolean UpdateObject(VDITemplate model)
		{
			
			return true;
		}
		
		public override Boolean Validate()
		{
			return true;
		}
	}

	public class GetVDITemplateLicenseKeyProc : BaseProcess<GetVDITemplateLicenseKeyProcModel>
	{
		//Process Helper classes
		RASAdminEngine.Core.Process.VDIProcessHelper
		VDIProcessHelper;

		public GetVDITemplateLicenseKeyProc(RASAdminEngine.Core.Context context) : base (context)
		{
			//Init Process Helper classes
			VDIProcessHelper
			= new
			RASAdminEngine.Core.Process.VDIProcessHelper(CurrentSession);
		}

		protected override Object BeginProcess()
		{
			uint templateId;
			
			switch (InputModel.ParameterSetName)
			{
			case "Id":
			case "InputObject":
				// A non-null InputObject takes precedence whichever set name was given, so "Id"
				// and "InputObject" share a single branch.
				if (InputModel.InputObject != null)
				{
					templateId = InputModel.InputObject.Id;
				}
				else
				{
					templateId = InputModel.Id;
				}
				break;
			default:
				throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
			}
			//Get VDI template
			VDITemplate template = (VDITemplate)VDIProcessHelper.GetListObjByID(RASObjects.VDITemplate, templateId, false);
			return template.LicKeys;
		}
	}
}
