using System;
using System.Management.Automation;
using System.Security;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Parsing;


namespace RASAdminEngine.Processes.GWProc
{
    /*! 
     * ////////////////////////////////////////////////////////////////////////////////
     * \par NewGWProc:
     *  The New-GW cmdlet is used to create a new GW object. The GW object is added to the specified site.
     *  If NoInstall is not specified, the GW agent is installed on the specified server.
     * 
     * \example
     *  New-GW -Server <server> -SiteId 3 -NoInstall
     *  New-GW -Site 1 -NoInstall -Server <server>
     *
     * @param [in] -Server: the server name 
     * @param [in] -SiteID: (Default = 1) the site's Id to which the GW object is added with
     * @param [in] -NoInstall: do not install the GW agent
     * @param [in] -Username: the user name used to install the GW agent
     * @param [in] -Password: the password used to install the GW agent
     * 
     * \sa
     *  RASAdminEngine.Core.Process.ListsProcessHelper.AddListObj
     */
    public class NewGWProcModel : BaseInputModel<GW>
    {
        /*
         * \brief Parameters
         * valid flags are
         *  -Server
         *  -SiteID
         *  -NoInstall
         *  -Username
         *  -Password
         */
        [Parameter(
            ParameterSetName = "Server",
            Mandatory = true,
            Position = 0)]
        [Parameter(
            ParameterSetName = "ServerWithCreds",
            Mandatory = true,
            Position = 0)]
        [ValidateLength(1, 255)]
        public string Server { get; set; }


        /// <summary>
        /// SiteId belongs to both sets. When omitted it stays 0, because ValidateRange checks only
        /// bound values.
        /// </summary>
        [Parameter(
            ParameterSetName = "Server",
            Mandatory = false,
            Position = 1)]
        [Parameter(
            ParameterSetName = "ServerWithCreds",
            Mandatory = false,
            Position = 1)]
        [ValidateRange(UInt32.MinValue + 1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        /// <summary>
        /// NoInstall exists only in the "Server" set. With credentials, NoInstall stays false and
        /// the agent is always installed.
        /// </summary>
        [Parameter(
            ParameterSetName = "Server",
            Mandatory = false)]
        [HiddenInREST]
        public SwitchParameter NoInstall { get; set; }

        /// <summary>
        /// Username and Password are both mandatory in "ServerWithCreds". Supplying either one
        /// selects that set, and then the other is required.
        /// </summary>
        [Parameter(
            ParameterSetName = "ServerWithCreds",
            Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [HiddenInREST]
        public string Username { get; set; }

        /// <summary>
        /// The JsonConverter lets a SecureString be read from a JSON request body.
        /// </summary>
        [Parameter(
            ParameterSetName = "ServerWithCreds",
            Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [HiddenInREST]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }

        /*
         * \brief specifies the default ParameterSetName
         */
        public override string DefaultParameterSetName()
        {
            return "Server";
        }

        /*
         * \brief specifies the GW object which is then added
         */
        public override bool UpdateObject(GW model)
        {
            // Server is resolved to IPv4 addresses only. An empty result aborts before anything is
            // added to the site.
            string serverIPs = ProcessHelpers.resolveServerIPs(Server, IPVersion.Version4);
            if (serverIPs.Length == 0)
                throw new RASOperationException("Failed to obtain IPs for " + Server, RASErrorCategory.InvalidOperation);

            // A new gateway always starts enabled, with the addresses just resolved.
            model.Enabled = true;
            model.IPs = serverIPs;
            return true;
        }

        /*
         * \brief validates the input model
         * 
         * \return (bool) whether input model is valid
         */
        override public bool Validate()
        {
            return true;
        }
    }

    /*! 
 * \class NewGWProc
 * 
 * \ingroup Cmdlets_Processes
 * 
 * \brief Processes New-GW cmdlet CSP requests
 */

    public class NewGWProc : BaseProcess<NewGWProcModel>
    {
        /*
        * \brief process instance of ListsProcessHelper to call GW functionality
        */
        ListsProcessHelper ListsProcessHelper;

        /*
        * \brief constructor to build instance of ListsProcessHelper with the current session
        */
        public NewGWProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(this.CurrentSession);
        }

        /*
         * \brief Begins the process. It calls ListsProcessHelper AddListObj functionality.
         * 
         * \sa
         *  RASAdminEngine.Core.Process.ListsProcessHelper.AddListObj
         */
        protected override object BeginProcess()
        {
            // The password stays null when none was given or it is empty. It is converted to a
            // plain string only here, just before the call.
            string password = null;
            if (InputModel.Password != null && InputModel.Password.Length > 0)
                password = ProcessHelpers.SecureStringToString(InputModel.Password);

            // !NoInstall means the agent is installed unless the switch was set. The agent OS type
            // is always Win32 here.
            return ListsProcessHelper.AddListObj(InputModel, RASObjects.GW, InputModel.SiteId, InputModel.Server, RASAgentOSType.Win32,
                !InputModel.NoInstall, InputModel.Username, password, true, 0);
        }
    }
}
