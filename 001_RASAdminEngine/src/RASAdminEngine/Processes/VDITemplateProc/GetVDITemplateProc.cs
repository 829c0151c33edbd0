/*
 * Looks up VDI templates in one of three ways: every template for a site, one template by name
 * within a site, or one template by ID. The parameter set picks the lookup. Each result is
 * gathered into a list, and a list holding exactly one item is unwrapped before it is returned.
 */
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
	/// Model for GetVDITemplateProc
	/// </summary>
	public class GetVDITemplateProcModel : BaseInputModel
	{
		///<Summary>Name of the VDI Template</Summary>
		[Parameter(Position = 0, ParameterSetName = "Name", Mandatory = false)]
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
		///<Summary>ID of the VDI Template</Summary>
		[Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
		[RASAdminEngine.Core.Attributes.ValidateRange(1u, 0xFFFFFFFFu)]
		public UInt32 Id
		{
			get;
			set;
		}
		
		public override string DefaultParameterSetName()
		{
			// Because "Name" is the default set, a call with no parameters takes the Name path
			// with a null Name and lists templates.
			return "Name";
		}
		
		public override bool Validate()
		{
			return true;
		}
	}

	/// <summary>
	/// Gets the list of VDITemplate objects configured on the RAS server.
	/// </summary>
	[SignalRCommand("Get", "VDITemplate", typeof(GetVDITemplateProc), typeof(GetVDITemplateProcModel))]
	public class GetVDITemplateProc: BaseProcess<GetVDITemplateProcModel>
	{
		//Process Helper classes
		VDIProcessHelper VDIProcessHelper;
		
		public GetVDITemplateProc(Context context) : base(context)
		{
			//Init Process Helper classes
			VDIProcessHelper = new VDIProcessHelper(CurrentSession);
		}

		protected override Object BeginProcess()
		{
			List<RASBaseObj> response;
			switch (InputModel.ParameterSetName)
			{
			case "Name":
				// When Name is not given, the whole template list is requested for SiteId. SiteId
				// is 0 if the caller did not supply it.
				if (InputModel.Name == null)
				{
					response = VDIProcessHelper.GetListOfListObj(RASObjects.VDITemplate, InputModel.SiteId);
				}
				else
				{
					RASBaseObjWithId templateObj = VDIProcessHelper.GetListObjByName(RASObjects.VDITemplate, InputModel.SiteId, InputModel.Name, false);
					response = new List<RASBaseObj>();
					response.Add(templateObj);
				}
				break;
			case "Id":	
				RASBaseObjWithId templateObj1 = VDIProcessHelper.GetListObjByID(RASObjects.VDITemplate, InputModel.Id, false);
				response = new List<RASBaseObj>();
				response.Add(templateObj1);
				break;
			default:
				throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
			}

			// Only a single result is returned bare. Three templates come back as the list, one
			// comes back as the object itself, and an empty list is returned as an empty list.
			if (response.Count == 1)
			{
				return response[0];
			}
			else
			{
				return response;
			}
		}
	}
}
