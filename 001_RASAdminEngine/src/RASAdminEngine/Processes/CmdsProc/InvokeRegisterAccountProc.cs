/*
 * Registers a new account, and the command may run offline. The input model validates each field
 * and adds one rule: a state is required for some countries. BeginProcess converts the password to
 * plain text and passes all fields to CommonProcessHelper.RegisterAccount. A false result becomes
 * a WriteError exception carrying the error message returned by ref.
 */
using RASAdminEngine.Core.Attributes;
using System;
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core.Parsing;
using System.Security;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.CmdsProc
{
    public class InvokeRegisterAccountProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true, Position = 0)]
        [Core.Attributes.ValidateLength]
        public string FirstName { get; set; }

        [Parameter(Mandatory = true, Position = 1)]
        [Core.Attributes.ValidateLength]
        public string LastName { get; set; }

        [Parameter(Mandatory = true, Position = 2)]
        [ValidateEmail(1)]
        public string Email { get; set; }

        [Parameter(Mandatory = true, Position = 3)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }

        /// <summary>
        /// Position 9 puts Locale last in positional binding, even though it is declared before the
        /// company fields.
        /// </summary>
        [Parameter(Mandatory = false, Position = 9)]
        [Core.Attributes.ValidateLength]
        public string Locale { get; set; }

        [Parameter(Mandatory = true, Position = 4)]
        [Core.Attributes.ValidateLength]
        public string CompanyName { get; set; }

        [Parameter(Mandatory = true, Position = 5)]
        [Core.Attributes.ValidateLength]
        public string CompanyCountry { get; set; }

        /// <summary>
        /// Optional in general, but ValidateInputModel requires it when the country is US, CA or
        /// DE.
        /// </summary>
        [Parameter(Mandatory = false, Position = 6)]
        [Core.Attributes.ValidateLength]
        public string CompanyState { get; set; }

        [Parameter(Mandatory = true, Position = 7)]
        [Core.Attributes.ValidateLength]
        public string CompanyZipCode { get; set; }

        [Parameter(Mandatory = true, Position = 8)]
        [Core.Attributes.ValidateLength]
        public string BusinessPhone { get; set; }

        public override bool ValidateInputModel()
        {
            // The country match is exact and case-sensitive, so "US" needs a state but "us" does
            // not. Only a null or empty state fails; its length is not checked here.
            if ((CompanyCountry == "US" || CompanyCountry == "CA" || CompanyCountry == "DE") &&
                (String.IsNullOrEmpty(CompanyState)))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_COMPANYSTATE_SHOULD_BE_IN_TWO_LETTERS_ABBREVIATION);
            }
            // Base validation runs only after the country rule passes, so the country rule's
            // exception is raised first.
            return base.ValidateInputModel();
        }

    }

    [SignalRCommand("Invoke", "RegisterAccount", typeof(InvokeRegisterAccountProc), typeof(InvokeRegisterAccountProcModel), APIVersion.v5)]
    public class InvokeRegisterAccountProc : BaseProcess<InvokeRegisterAccountProcModel>
    {
        private readonly CommonProcessHelper CommonProcessHelper;
        public InvokeRegisterAccountProc(Core.Context context) : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(this.CurrentSession);
        }

        /// <summary>
        /// Returning true allows the command to run offline, as SendResetPasswordRequestProc also
        /// does.
        /// </summary>
        internal override bool AllowOffline()
        {
            return true;
        }

        protected override object BeginProcess()
        {
            String errorMessage = null;
            String rawpassword = ProcessHelpers.SecureStringToString(InputModel.Password);

            // errorMessage is filled by ref and is read only when the call returns false.
            bool isSuccess = CommonProcessHelper.RegisterAccount(InputModel.FirstName, InputModel.LastName, InputModel.Email, rawpassword, InputModel.Locale, InputModel.CompanyName, InputModel.CompanyCountry, InputModel.CompanyState, InputModel.CompanyZipCode, InputModel.BusinessPhone, ref errorMessage);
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
