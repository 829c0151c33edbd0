using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.CmdsProc
{
    /// <summary>
    /// <para type="synopsis">Gets details about the current RAS Licensing server.</para>
    /// <para type="description">
    /// The Get-RASLicenseDetails function gets details about your current licensing server, including the license type, current license count, and expiration date.
    /// </para>
    /// <example>
    ///   <para>PS C:\> Get-RASLicenseDetails</para>
    ///   <para>Returns details about your current RAS Licensing server, including the license type, current license count, and expiration date.</para>
    /// </example>
    /// </summary>
    [SignalRCommand(
        "Get",
        "LicenseDetails",
        typeof(GetLicenseDetailsProc),
        typeof(GetLicenseDetailsProcModel),
        APIVersion.v5
    )]
    public class GetLicenseDetailsProc : BaseProcess<GetLicenseDetailsProcModel>
    {
        private readonly CommonProcessHelper CommonProcessHelper;

        public GetLicenseDetailsProc(Context context) : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // UseCache is passed straight to the helper. It is false whenever the parameter is
            // omitted, so a plain call never asks for cached details.
            return CommonProcessHelper.GetLicenseDetailsObj(InputModel.UseCache);
        }
    }

    /// <summary>
    /// Input for Get-RASLicenseDetails. UseCache is its only field and has no other effect in this
    /// class.
    /// </summary>
    public class GetLicenseDetailsProcModel : BaseInputModel
    {
        /// <summary>
        /// <para type="description">The UseCache flag</para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool UseCache { get; set; } = false;
    }
}
