/*
 * Creates a new farm on a given server and reports that it may run offline. BeginProcess turns the
 * optional SecureString password into plain text, passes server, restart switch and credentials to
 * CommonProcessHelper.CreateNewFarm, and returns no output object.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.FarmProc
{
    public class NewRASFarmProc : BaseProcess<NewRASFarmProcModel>
    {
        private CommonProcessHelper CommonProcessHelper;
        public NewRASFarmProc(Context context) : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Overrides the base check so that this process reports it allows offline use.
        /// </summary>
        internal override bool AllowOffline()
        {
            return true;
        }

        protected override object BeginProcess()
        {
            string password = string.Empty;

            // A null or zero-length password leaves the empty string, which is what the
            // Server-only parameter set sends.
            if (InputModel.Password != null && InputModel.Password.Length != 0)
            {
                password = ProcessHelpers.SecureStringToString(InputModel.Password);
            }

            CommonProcessHelper.CreateNewFarm(InputModel.Server, InputModel.Restart.ToBool(), InputModel.Username, password);
            return null;
        }
    }
}
