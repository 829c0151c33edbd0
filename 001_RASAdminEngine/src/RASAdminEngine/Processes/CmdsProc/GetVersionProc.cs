using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Resources;
using System;
using System.Management.Automation;
using RASAdminEngine.Core.Parsing;
using Newtonsoft.Json;

namespace RASAdminEngine.Processes.CmdsProc
{
    /// <summary>
    /// <para type="synopsis">Returns the current module version information about versions of PowerShell installed.</para>
    /// <para type="description">
    /// The Get-Version cmdlet returns the current module version information,
    /// along with the version of PowerShell.  Get-Version differs from Get-RemoteVersion
    /// in that Get-Version returns the current versions of the loaded module and 
    /// Get-RemoteVersion returns information about the version of the installed module.
    /// </para>
    /// <example>
    ///   <para>PS C:\> Get-Version</para>
    ///   <para>Returns current module version information about all versions of PowerShell installed.</para>
    /// </example>
    /// </summary>
    [SignalRCommand(
        "Get",
        "Version",
        typeof(GetVersionProc),
        typeof(GetVersionProcModel),
        new Type[] { typeof(string) }
    )]
    public class GetVersionProc : BaseProcess<GetVersionProcModel>
    {
        public GetVersionProc(Context context) : base(context)
        {
        }

        internal override bool AllowOffline()
        {
            return true;
        }

        protected override object BeginProcess()
        {
            if(InputModel.Details)
            {
                return string.Format("{0}({1})", GeneralResource.DefaultModuleVersion, GeneralResource.DefaultModuleVersionSubFix);
            }else
            {
                return GeneralResource.DefaultModuleVersion;
            }
        }
    }

    public class GetVersionProcModel : BaseInputModel
    {
        /// <summary>
        /// <para type="description">
        /// The <c>Details</c> parameter specifies whether to get the full information of version
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false), RASOptions(HiddenInREST = true), JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Details { get; set; }
    }
}
