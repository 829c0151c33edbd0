/*
 * Returns status records for VDI host pools and picks the lookup from the parameter set in the
 * input model. A StatusProcessHelper does the lookups. It is built for the current session and the
 * VDIHostPool server type. It can look up by site and name, by Id, by the Id of a piped object, or
 * as a list for a site.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.VDI.VDIStatus;
using RASAdminEngine.Core.Process;
using System.Collections;
using System.Collections.Generic;

namespace RASAdminEngine.Processes.VDIHostPoolProc
{
	/// <summary>
	/// Retrieves the status of one or all vDI host pools.
	/// </summary>
	[SignalRCommand("Get", "VDIHostPoolStatus", typeof(GetVDIHostPoolStatusProc), typeof(GetVDIHostPoolStatusProcModel), APIVersion.v5)]
	public class GetVDIHostPoolStatusProc : BaseProcess<GetVDIHostPoolStatusProcModel>
	{
		private readonly StatusProcessHelper StatusProcessHelper;

        public GetVDIHostPoolStatusProc(Context context)
			: base(context)
		{
			StatusProcessHelper = new StatusProcessHelper(CurrentSession, RASServerType.VDIHostPool);
		}

		protected override object BeginProcess()
		{
			// The list is created only so that its element type, VDIHostPoolStatus, can be read
			// back through GenericTypeArguments[0] and given to the helper. On the list path, this
			// same instance is passed to the helper with SiteId and then returned.
			IList arr = new List<VDIHostPoolStatus>();
			switch (InputModel.ParameterSetName)
			{
				// When Name is null, this case breaks out instead of returning, so control falls
				// through to the list lookup for SiteId.
				case "Name":
					if(InputModel.Name != null) return StatusProcessHelper.GetObjStatusByServerAndName(arr.GetType().GenericTypeArguments[0], InputModel.SiteId, InputModel.Name);
					break;
				case "Id":
					return StatusProcessHelper.GetObjStatusByID(arr.GetType().GenericTypeArguments[0], InputModel.Id);
				case "InputObject":
					return StatusProcessHelper.GetObjStatusByID(arr.GetType().GenericTypeArguments[0], InputModel.InputObject.Id);
				default:
					throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
			}

			StatusProcessHelper.GetListOfObjStatus(arr, InputModel.SiteId);

			return arr;
		}
	}
}
