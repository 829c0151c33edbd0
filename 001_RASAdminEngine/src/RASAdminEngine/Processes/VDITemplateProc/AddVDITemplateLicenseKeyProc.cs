/*
 * Adds a license key with a usage limit to the key list of a VDI template. The template is chosen
 * either by ID or by a piped template object. BeginProcess passes the input model and the resolved
 * ID to VDIProcessHelper.UpdateRASObjByID. UpdateObject checks the limit against the template's
 * MaxGuests and refuses a key already in the list before appending it. Validate refuses a zero
 * limit or a missing key.
 */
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
	public class AddVDITemplateLicenseKeyProcModel : BaseInputModel<VDITemplate>
	{
		///<Summary>ID of the vdi Template</Summary>
		[Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
		[RASAdminEngine.Core.Attributes.ValidateRange(1u, 0xFFFFFFFFu)]
		public uint Id {get; set;}
		
		///<Summary>Target vdi Template instance</Summary>
		[Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
		public VDITemplate InputObject {get; set;}
		
		///<Summary>license/activation key for Hosted RDSH/VDI Pool</Summary>
		[Parameter(Mandatory = true)]
		[RASAdminEngine.Core.Attributes.ValidateLength(1, 255)]
		public string Key {get; set;}
		
		///<Summary>license/activation key for Hosted RDSH/VDI Pool Limit</Summary>
		[Parameter(Mandatory = true)]
		[RASAdminEngine.Core.Attributes.ValidateRange(1u, 999999u)]
		public uint KeyLimit {get; set;}
		
		public override string DefaultParameterSetName()
		{
			return "Id";
		}
		
		public override Boolean UpdateObject(VDITemplate model)
		{
			// The check is a strict less-than, so a limit equal to MaxGuests is accepted. For
			// example, with MaxGuests 20, a KeyLimit of 10 throws and a KeyLimit of 20 passes.
			if (KeyLimit < model.MaxGuests)
			{
				throw new RASOperationException("The number of keys available should be greater or equal to the maximum number of created guests (" + model.MaxGuests + ").", RASErrorCategory.InvalidOperation);
			}
			// The new entry is built here, but it is only added after the duplicate scan below
			// finds no match.
			VDITemplateLicKey newLicKey = new VDITemplateLicKey(this.Key, this.KeyLimit);
			foreach (VDITemplateLicKey key in (model.LicKeys))
			{
				// The comparison ignores case, so "abc" and "ABC" count as the same key and the
				// second one is rejected with ResourceExists.
				if (key.LicenseKey.Equals(this.Key, StringComparison.OrdinalIgnoreCase))
				{
					throw new RASOperationException(this.Key + " is already in the list.", RASErrorCategory.ResourceExists);
				}
			}
			(model.LicKeys).Add(newLicKey);
			return true;
		}
		
		public override Boolean Validate()
		{
			// Rejects a KeyLimit of zero and a Key that is null or empty, both reported as
			// InvalidOperation.
			if (KeyLimit == 0 || String.IsNullOrEmpty(Key))
			{
				throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
			}
			return true;
		}
	}

	public class AddVDITemplateLicenseKeyProc : BaseProcess<AddVDITemplateLicenseKeyProcModel>
	{
		//Process Helper classes
		RASAdminEngine.Core.Process.VDIProcessHelper
		VDIProcessHelper;

		public AddVDITemplateLicenseKeyProc(RASAdminEngine.Core.Context context) : base (context)
		{
			//Init Process Helper classes
			VDIProcessHelper
			= new
			RASAdminEngine.Core.Process.VDIProcessHelper(CurrentSession);
		}

		protected override Object BeginProcess()
		{
			switch (InputModel.ParameterSetName)
			{
			case "Id":
				VDIProcessHelper.UpdateRASObjByID(InputModel, RASObjects.VDITemplate, InputModel.Id, true, 0);
				break;
			case "InputObject":
				// A piped template contributes only its Id, so both parameter sets end in the same
				// helper call.
				VDIProcessHelper.UpdateRASObjByID(InputModel, RASObjects.VDITemplate, InputModel.InputObject.Id, true, 0);
				break;
			default:
				throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
			}
			
			return null;
		}
	}
}
