using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AppPackageProc
{
    /// <summary>
    /// Provides package available versions
    /// </summary>
    public class GetAppPackageAvailVersionsProcModel : BaseInputModel
    {
        /// <summary>
        /// Name of Application Package
        /// </summary>
        [Parameter(Position = 0, Mandatory = true)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get; set; }

        /// <summary>
        /// Return default parameter set's name
        /// </summary>
        /// <returns></returns>
        public override string DefaultParameterSetName()
        {
            // Neither parameter names a parameter set, so the default is the all-sets value rather
            // than a named set, and Name and SiteId can always be given together.
            return AllParameterSets;
        }

        #region Optional Params
        /// <summary>
        /// The Site ID of the site in which to retrieve the object. The local site within RASAdmin 
        /// should be specified by the value 0.
        /// </summary>
        [Parameter(Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
        #endregion
    }

    /// <summary>
    /// Retrieves package available versions
    /// </summary>
    [SignalRCommand("Get", "AppPackageAvailVersions", typeof(GetAppPackageAvailVersionsProc), typeof(GetAppPackageAvailVersionsProcModel), new[] { typeof(AppPackageVersions) }, APIVersion.v5)]
    public class GetAppPackageAvailVersionsProc : BaseProcess<GetAppPackageAvailVersionsProcModel>
    {
        /// <summary>
        /// delcare CommonProcessHelper
        /// </summary>
        private readonly CommonProcessHelper CommonProcessHelper;


        /// <summary>
        /// Constructs process with input model of the process
        /// </summary>
        /// <param name="context">context</param>
        public GetAppPackageAvailVersionsProc(IContext context) : base(context)
        {
            // The helper is built from the session that the base constructor has already set up,
            // and this one instance serves every call this process makes.
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }
        /// <summary>
        /// Hidden main function of the process
        /// </summary>
        protected override object BeginProcess()
        {
            // SiteId is passed as given, so the default 0 reaches the helper unchanged and stands
            // for the local site. Name is mandatory, so a shell call always supplies it.
            return CommonProcessHelper.GetListOfAppPackageAvailVersions(InputModel.SiteId, InputModel.Name);
        }
    }
}
