using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Resources;
using System;
using System.Security;
using System.Management.Automation;
using Newtonsoft.Json;

namespace RASAdminEngine.Processes.CmdsProc
{
    /// <summary>
    /// <para type="synopsis">Gets subscriptions for a specified user email.</para>
    /// <para type="description">
    /// The Get-RASSubscriptions function obtains the subscriptions registered under the specified account.
    /// </para>
    /// <example>
    ///   <para>PS C:\> Get-RASSubscriptions -Email $email -Password $password</para>
    ///   <para>Gets all subscriptions registered under the specified account.</para>
    /// </example>
    /// </summary>
    [SignalRCommand(
        "Get",
        "Subscriptions",
        typeof(GetSubscriptionsProc),
        typeof(GetSubscriptionsProcModel),
        new Type[] { typeof(Subscriptions) },
        APIVersion.v5
    )]
    public class GetSubscriptionsProc : BaseProcess<GetSubscriptionsProcModel>
    {
        private readonly CommonProcessHelper CommonProcessHelper;

        public GetSubscriptionsProc(Context context) : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // GetSubscriptionsObj takes the password as plain text, so the SecureString is
            // unwrapped just before the call. The plain copy is an ordinary managed string for the
            // rest of this method.
            var password = ProcessHelpers.SecureStringToString(InputModel.Password);
            return CommonProcessHelper.GetSubscriptionsObj(InputModel.Email, password);
        }
    }

    /// <summary>
    /// Email and Password are both mandatory and positional (0 and 1). The SecureStringConverter
    /// lets Password round-trip through JSON, since the command is also exposed through
    /// SignalRCommand.
    /// </summary>
    public class GetSubscriptionsProcModel : BaseInputModel
    {
        /// <summary>
        /// <para type="description">
        /// The <c>Email</c> parameter specifies the email address of the account to log in with.
        /// </para>
        /// </summary>
        [Parameter(Mandatory = true, Position = 0), ValidateEmail(1)]
        public string Email { get; set; }

        /// <summary>
        /// <para type="description">
        /// The <c>Password</c> parameter specifies the password to be checked for login.
        /// </para>
        /// </summary>
        [Parameter(Mandatory = true, Position = 1), ValidatePassword, JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }
    }
}
