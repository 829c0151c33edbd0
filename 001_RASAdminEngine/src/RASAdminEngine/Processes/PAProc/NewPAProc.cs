/*
 * Creates a PA on a server: the process hands the model, site, server name, a Win32 agent type, an
 * install flag and optional credentials to the list helper's AddListObj and returns the new PA.
 * The model's UpdateObject enables the new PA and fills its addresses by resolving Server to IPv4
 * addresses.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.PAProc
{
    public class NewPAProcModel : BaseInputModel<PA>
    {
        /// <summary>
        /// Parameter Set "Server" and "ServerWithCredential" are same except mandatory password and username.
        /// There is no coding support for intersecting parameter sets, hence doubling the parameter set in definition implementation.
        /// https://msdn.microsoft.com/en-us/library/dd878348(v=vs.85).aspx
        /// </summary>

        [Parameter(ParameterSetName = "Server", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true, Position = 0)]
        [ValidateLength(1, 255)]
        public string Server { get; set; }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false, Position = 1)]
        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; }

        /// <summary>
        /// Offered only in the plain Server set; with ServerWithCreds it stays unset, so the
        /// install flag passed to AddListObj is true.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = false)]
        [HiddenInREST]
        public SwitchParameter NoInstall { get; set; }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [HiddenInREST]
        public string Username { get; set; }
 
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [JsonConverter(typeof(SecureStringConverter))]
        [HiddenInREST]
        public SecureString Password { get; set; }


        public override string DefaultParameterSetName()
        {
            return "Server";
        }
        public override bool UpdateObject(PA model)
        {
            List<string> ips = new List<string>();
            ProcessHelpers.resolveServerIPs(Server, IPVersion.Version4, ref ips);

            // With no address resolved there is nothing to assign to IP, so this throws before
            // model is changed.
            if (ips.Count == 0)
                throw new RASOperationException("Failed to obtain IPs for " + model.Server, RASErrorCategory.InvalidOperation);

            model.Enabled = true;
            model.IP = ips[0];
            ips.RemoveAt(0);
            model.AlternativeIPs = string.Join(";", ips);
            return true;
        }
        public override bool Validate()
        {
            return true;
        }
    }

    public class NewPAProc : BaseProcess<NewPAProcModel>
    {
        ListsProcessHelper ListsProcessHelper;
        public NewPAProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            string plainPassword = null;
            // Username and Password exist only in ServerWithCreds; in the Server set both reach
            // AddListObj as null.
            if (InputModel.Password != null && InputModel.Password.Length > 0)
                plainPassword = ProcessHelpers.SecureStringToString(InputModel.Password);
            // NoInstall is inverted into the install flag.
            PA newObject = (PA)ListsProcessHelper.AddListObj(InputModel, RASObjects.PA, InputModel.SiteId, InputModel.Server, RASAgentOSType.Win32, !InputModel.NoInstall , InputModel.Username, plainPassword);

            return newObject;

        }
    }
}
