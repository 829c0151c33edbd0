/*
 * Reads the live status of HALB virtual servers and returns it as a list. The input model selects
 * by Id, or by name within a site. The process hands the lookup to a StatusProcessHelper created
 * for HALB servers when the process is constructed.
 */
using System.Collections.Generic;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.HALBProc
{
    public class GetHALBStatusProcModel : BaseInputModel
    {
        public const string DEFAULT_PARAMETER_SET = "Name";

        [Parameter(Position = 0, ParameterSetName = "Id", Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        public uint Id { get; set; }

        [Parameter(Position = 0, ParameterSetName = DEFAULT_PARAMETER_SET)]
        [RASOptions(ObjectSelector = true)]
        [ValidateLength(1, 127)]
        public string Name { get; set; }

        [Parameter(Position = 1, ParameterSetName = DEFAULT_PARAMETER_SET)]
        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        public uint SiteId { get; set; }

        public override string DefaultParameterSetName()
        {
            return DEFAULT_PARAMETER_SET;
        }
    }

    [SignalRCommand("Get", "HALBStatus", typeof(GetHALBStatusProc), typeof(GetHALBStatusProcModel), APIVersion.v5)]
    public class GetHALBStatusProc : BaseProcess<GetHALBStatusProcModel>
    {
        private readonly StatusProcessHelper StatusProcessHelper;
        public GetHALBStatusProc(IContext context) : base(context)
        {
            StatusProcessHelper = new(CurrentSession, RASServerType.HALB);
        }

        protected override object BeginProcess()
        {
            List<HALBVirtualServerStatus> halbVsListStatus = new();
            HALBVirtualServerStatus status = null;

            switch (InputModel.ParameterSetName)
            {
                case GetHALBStatusProcModel.DEFAULT_PARAMETER_SET:
                    // An empty or missing name picks no single server, so every HALB status of the
                    // site is collected into the list and returned straight away.
                    if (string.IsNullOrEmpty(InputModel.Name))
                    {
                        StatusProcessHelper.GetListOfObjStatus(halbVsListStatus, InputModel.SiteId, 0);
                        return halbVsListStatus;
                    }
                    // A named lookup yields one status, cast from the helper's object result and
                    // wrapped into the list below.
                    status = (HALBVirtualServerStatus)StatusProcessHelper.GetObjStatusByServerAndName(typeof(HALBVirtualServerStatus), InputModel.SiteId, InputModel.Name, string.Empty);
                    break;
                case "Id":
                    status = (HALBVirtualServerStatus)StatusProcessHelper.GetObjStatusByID(typeof(HALBVirtualServerStatus), InputModel.Id);
                    break;
            }
            // Single lookups are wrapped, so callers get a list either way. With a parameter-set
            // name matching neither case, status is still null and the list holds one null entry.
            halbVsListStatus.Add(status);

            return halbVsListStatus;
        }
    }
}
