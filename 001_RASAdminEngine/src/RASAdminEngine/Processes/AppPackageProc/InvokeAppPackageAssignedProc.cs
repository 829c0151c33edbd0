/*
 * Exposes one action, retrying the staging of an app package on a single host, through the
 * "RetryStaging" parameter set. The input model carries the switch, package name, site, host and
 * target object type. BeginProcess fills in a missing site, checks the switch and target type,
 * then passes site, host and package name to CommonProcessHelper and returns nothing. Any other
 * input ends in a RASOperationException.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AppPackageProc
{
    public class InvokeAppPackageAssignedProcModel : BaseInputModel
    {
        /// <summary>
        /// This switch defines the only parameter set. It is marked HiddenInREST and goes through
        /// SwitchParameterConverter when read from or written to JSON.
        /// </summary>
        [Parameter(ParameterSetName = "RetryStaging", Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter RetryStaging { get; set; }
        #region RetryStaging SubCommands
        /// <summary>
        /// Name of Application Package
        /// </summary>
        [Parameter(ParameterSetName = "RetryStaging", Position = 0, Mandatory = true)]
        [ValidateLength]
        public string PackageName { get; set; }
        /// <summary>
        /// A value of 0 means the current site: BeginProcess replaces it with the session's site
        /// id.
        /// </summary>
        [Parameter(ParameterSetName = "RetryStaging", Position = 1, Mandatory = false)]
        [ValidateRange]
        public uint SiteId { get; set; }
        /// <summary>
        /// This is the host on which staging is retried. It is passed to the helper together with
        /// SiteId and PackageName.
        /// </summary>
        [Parameter(ParameterSetName = "RetryStaging", Position = 0, Mandatory = true)]
        [ValidateRange]
        public uint HostId { get; set; }
        /// <summary>
        /// RDSHost is the only value BeginProcess accepts; any other type is rejected before
        /// anything is sent.
        /// </summary>
        [Parameter(ParameterSetName = "RetryStaging", Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public AppPackageAssignedObjType ObjType { get; set; }
        #endregion
    }

    [SignalRCommand("Invoke", "AppPackageAssigned", typeof(InvokeAppPackageAssignedProc), typeof(InvokeAppPackageAssignedProcModel), APIVersion.v5)]
    public class InvokeAppPackageAssignedProc : BaseProcess<InvokeAppPackageAssignedProcModel>
    {

        /// <summary>
        /// declare commonProcessHelper
        /// </summary>
        private readonly CommonProcessHelper commonProcessHelper;

        /// <summary>
        /// Constructs process with input model of the process
        /// </summary>
        /// <param name="context">context</param>
        public InvokeAppPackageAssignedProc(IContext context) : base(context)
        {
            commonProcessHelper = new CommonProcessHelper(CurrentSession);
        }
        /// <summary>
        /// Hidden main function of the process
        /// </summary>
        protected override object BeginProcess()
        {
            // SiteId is resolved first, so the helper call below receives a concrete site id even
            // when the caller omitted it.
            if (InputModel.SiteId == 0) InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            if (InputModel.RetryStaging.IsPresent)
            {
                // The type check runs before the helper call, so no retry request is issued for a
                // type other than RDS host.
                if (InputModel.ObjType != AppPackageAssignedObjType.RDSHost)
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_ONLY_RDS_HOST_SUPPORTED);
                commonProcessHelper.InvokeRetryAppPackageStaging(InputModel.SiteId, InputModel.HostId, InputModel.PackageName);
                // A successful retry produces no output object.
                return null;
            }
            else
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
        }
    }
}
