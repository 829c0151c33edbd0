/*
 * Runs the shared VDIPoolMemberProc add flow through base.BeginProcess, discards its return value,
 * and returns the model's vdiPoolMember field instead.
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

public class AddVDIPoolMemberProc : RASAdminEngine.Processes.VDIPoolProc.VDIPoolMemberProc < RASAdminEngine.Processes.VDIPoolProc.AddVDIPoolMemberProcModel >
{
	public AddVDIPoolMemberProc(RASAdminEngine.Core.Context context) : base (context)
	{
	}
	protected override Object BeginProcess()
	{
		base.BeginProcess();
		return InputModel.vdiPoolMember;
	}
}
