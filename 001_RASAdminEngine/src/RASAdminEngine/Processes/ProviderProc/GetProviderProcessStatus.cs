/*
 * Narrows provider status results down to application (process) entries, optionally filtered by VM
 * host and process ID. The model adds a ProcessId that is only accepted together with a VMId. The
 * process runs the shared generic status process and accepts either a list of
 * ProviderSysInfoHostApp records or a single record. It then flattens hosts into applications,
 * applying whichever of VMId and ProcessId were given.
 */
using System.Collections.Generic;
using System.Linq;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.ProviderSystemInfo;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class GetProviderProcessStatusProcModel : GetProviderSessionStatusProcModel
    {
        [RASOptions(HiddenInREST = true)]
        [ValidateRange]
        public uint? ProcessId { get; set; }

        public override bool ValidateInputModel()
        {
            // A ProcessId without a VMId is rejected here, before the base validation runs.
            if (ProcessId.HasValue && string.IsNullOrEmpty(VMId))
            {
                throw new RASAdminEngine.Core.Exceptions.RASAttributeValidationException(ResourceName.IDS_MISSING_PARAMETER,
                    "VMId");
            }

            return base.ValidateInputModel();
        }

        public override string DefaultParameterSetName()
        {
            return "Server";
        }
    }

    public class GetProviderProcessStatusProc : GetProviderStatusGenericProc<GetProviderProcessStatusProcModel>
    {
        public GetProviderProcessStatusProc(RASAdminEngine.Core.Context context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            var result = base.BeginProcess();
            var list = result as List<ProviderSysInfoHostApp> ?? new List<ProviderSysInfoHostApp> { (ProviderSysInfoHostApp)result };

            // With zero records or several, hosts from every record are filtered together, so an
            // empty list yields an empty sequence rather than an error.
            if (list.Count != 1)
            {
                return list.SelectMany(h => h.Hosts)
                    .Where(host => string.IsNullOrEmpty(InputModel.VMId) || host.HostID == InputModel.VMId)
                    .SelectMany(a => a.Applications)
                    .Where(app => InputModel.ProcessId == null || app.PID == InputModel.ProcessId.Value);
            }

            var sys = list.FirstOrDefault();

            if (InputModel.ProcessId != null)
            {
                // Validation guarantees a VMId here. If no host matches, SingleOrDefault gives
                // null and the null-conditional returns null. Two hosts with the same ID make
                // SingleOrDefault throw.
                return sys.Hosts.SingleOrDefault(host => host.HostID == InputModel.VMId)?.Applications?.Where(app => app.PID == InputModel.ProcessId.Value);
            }

            if (!string.IsNullOrEmpty(InputModel.VMId))
            {
                return sys.Hosts.SingleOrDefault(host => host.HostID == InputModel.VMId)?.Applications;
            }

            // No filters were given, so the applications of every host are returned as one flat
            // sequence.
            return sys.Hosts.SelectMany(a => a.Applications);
        }
    }
}
