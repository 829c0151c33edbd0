/*
 * Returns provider host (session) entries, optionally limited to one VM by VMId. The shared
 * generic status process returns either a list of ProviderSysInfoHost records or a single one.
 * With several records or none, hosts from all records are filtered by VMId. With exactly one, the
 * result is either the single matching host or all of that record's hosts.
 */
using System.Collections.Generic;
using System.Linq;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.ProviderSystemInfo;
using RASAdminEngine.Core.Process;


namespace RASAdminEngine.Processes.ProviderProc
{
    public class GetProviderSessionStatusProcModel : GetProviderStatusProcModel
    {
        [RASOptions(HiddenInREST = true)]
        public string VMId { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Server";
        }
    }

    public class GetProviderSessionStatusProc : GetProviderStatusGenericProc<GetProviderSessionStatusProcModel>
    {
        public GetProviderSessionStatusProc(RASAdminEngine.Core.Context context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            var result = base.BeginProcess();
            var list = result as List<ProviderSysInfoHost> ?? new List<ProviderSysInfoHost> { (ProviderSysInfoHost)result };

            if (list.Count != 1)
            {
                return list.SelectMany(h => h.Hosts)
                    .Where(host => string.IsNullOrEmpty(InputModel.VMId) || host.HostID == InputModel.VMId);
            }

            var sys = list.FirstOrDefault();

            if (!string.IsNullOrEmpty(InputModel.VMId))
            {
                // Returns one host object, not a sequence, or null when no host has this ID.
                // Callers therefore get different shapes depending on whether VMId was given.
                return sys.Hosts.SingleOrDefault(host => host.HostID == InputModel.VMId);
            }

            return sys.Hosts;
        }
    }
}
