using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.CmdsProc
{
    /// <summary>
    /// <para type="synopsis">Gets versions of the components on a specified connection broker.</para>
    /// <para type="description">
    /// The GetRemoteVersion function gets the versions of the components on a 
    /// connection broker specified by the <paramref name="Server"/> parameter.  
    /// Versions of the components installed on a server are obtained from the 
    /// System Registry.
    /// </para>
    /// <example>
    ///   <para>PS C:\> GetRemoteVersion «server_name»</para>
    ///   <para>Requests and displays version info for a specified connection broker.</para>
    /// </example>
    /// </summary>
    [SignalRCommand(
        "Get",
        "RemoteVersion",
        typeof(GetRemoteVersionProc),
        typeof(GetRemoteVersionProcModel),
        new Type[] { typeof(string) },
        APIVersion.v5
    )]
    public class GetRemoteVersionProc : BaseProcess<GetRemoteVersionProcModel>
    {
        private readonly CommonProcessHelper CommonProcessHelper;

        public GetRemoteVersionProc(Context context) : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }

        // Returning true permits this command offline. It is the only command in this set besides
        // Get-RASVersion that overrides the base answer.
        internal override bool AllowOffline()
        {
            return true;
        }

        protected override object BeginProcess()
        {
            // Server is mandatory and passes ValidateServer during binding. The string.Empty
            // initializer therefore only applies if binding never sets it.
            return CommonProcessHelper.GetRemoteVersion(InputModel.Server);
        }
    }

    /// <summary>
    /// Input for the remote version lookup. Server is positional (position 0), so the host name can
    /// be given without the parameter name.
    /// </summary>
    public class GetRemoteVersionProcModel : BaseInputModel
    {
        /// <summary>
        /// <para type="description">
        /// <para>The <c>Server</c> parameter specifies the host name of the target connection broker.</para>
        /// </para>
        /// </summary>
        [Parameter(Mandatory = true, Position = 0), ValidateServer]
        public string Server { get; set; } = string.Empty;
    }
}
