/*
 * Returns the VDI template settings for the site in InputModel.SiteId. The input model is
 * GetVDIProcModel, borrowed from the VDI guest processes. The helper's generic settings result is
 * cast to VDITemplateSettings, and the cast throws InvalidCastException if the helper returns
 * another type.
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
using RASAdminEngine.Processes.VDIGuestProc;

namespace RASAdminEngine.Processes.VDITemplateProc
{
	[SignalRCommand("Get", "VDITemplateSettings", typeof(GetVDITemplateSettingsProc), typeof(GetVDIProcModel))]
	public class GetVDITemplateSettingsProc: BaseProcess<GetVDIProcModel>
	{
		//Process Helper classes
		VDIProcessHelper VDIProcessHelper;
		
		public GetVDITemplateSettingsProc(Context context) : base(context)
		{
			//Init Process Helper classes
			VDIProcessHelper = new VDIProcessHelper(CurrentSession);
		}

		protected override Object BeginProcess()
		{
			return (VDITemplateSettings)VDIProcessHelper.GetGenObjSettings(typeof(VDITemplateSettings), InputModel.SiteId);
		}
	}
}
