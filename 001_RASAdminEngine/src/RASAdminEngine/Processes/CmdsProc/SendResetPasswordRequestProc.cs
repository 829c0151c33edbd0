/*
 * Sends a password reset request for an account email through CommonProcessHelper, and may run
 * offline. A false result throws WriteError with the error message the helper returned by ref.
 */
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using System;
using Newtonsoft.Json;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.CmdsProc
{
    public class SendResetPasswordRequestProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true, Position = 0)]
        [ValidateEmail(1)]
        public string Email { get; set; }	
    }

    [SignalRCommand("Send", "ResetPasswordRequest", typeof(SendResetPasswordRequestProc), typeof(SendResetPasswordRequestProcModel), APIVersion.v5)]
    public class SendResetPasswordRequestProc : BaseProcess<SendResetPasswordRequestProcModel>
    {
        private readonly CommonProcessHelper CommonProcessHelper;
        public SendResetPasswordRequestProc(Core.Context context) : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(this.CurrentSession);
        }

        /// <summary>
        /// Returning true allows the command to run without a connection.
        /// </summary>
        internal override bool AllowOffline()
        {
            return true;
        }

        protected override object BeginProcess()
        {
            String errorMessage = null;
            // errorMessage is read only when isSuccess is false.
            bool isSuccess = CommonProcessHelper.SendResetPasswordRequest(InputModel.Email, ref errorMessage);
            if (!isSuccess)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_WriteError, ResourceName.IDS_ERROR_MESSAGE, errorMessage);
            }
            else
            {
                return null;
            }
        }
    }
}
