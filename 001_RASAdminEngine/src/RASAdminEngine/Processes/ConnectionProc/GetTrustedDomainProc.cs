/*
 * Get-TrustedDomain lists the trusted domain names for a site. It resolves the site, defaulting to
 * the current one, and asks AdminRuntimeProcessHelpers.GetADObjects for trusted-domain objects
 * with only the Name attribute. It then flattens the per-object dictionaries into a single list of
 * strings.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using System.Collections.Generic;
using System.Management.Automation;
using System.Linq;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.ConnectionProc
{
    public class GetTrustedDomainProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    /// <summary>
    /// Get-TrustedDomain process
    /// </summary>
    [SignalRCommand("Get", "TrustedDomain", typeof(GetTrustedDomainProc), typeof(GetTrustedDomainProcModel), APIVersion.v5)]
    public class GetTrustedDomainProc : BaseProcess<GetTrustedDomainProcModel>
    {
        private readonly AdminRuntimeProcessHelpers adminRuntimeProcessHelpers;
        public GetTrustedDomainProc(Context context) : base(context)
        {
            adminRuntimeProcessHelpers = new AdminRuntimeProcessHelpers(CurrentSession);
        }
        protected override object BeginProcess()
        {
            // A SiteId of 0 means no site was given, so the current site is used.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            var filter = ADFilterFlags.TrustedDomain;

            ADObjectsResult result = new ADObjectsResult();

            // Only the Name attribute is requested, so each returned dictionary is expected to
            // hold just the name.
            result = adminRuntimeProcessHelpers.GetADObjects(InputModel.SiteId, null, ADAttributeFlags.Name, filter, null, null, false);
            // Every value from every dictionary is concatenated in order. For example, [{Name: a},
            // {Name: b}] becomes ["a", "b"].
            List<string> trusteddomains = result.ADObjects.SelectMany(dict => dict.Values).ToList();

            return trusteddomains;
        }
    }
}
