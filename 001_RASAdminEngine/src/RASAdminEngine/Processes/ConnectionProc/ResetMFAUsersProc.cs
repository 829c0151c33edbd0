/*
 * Resets multi-factor authentication state either for named users or for all users of a site. The
 * model has two parameter sets: SpecificUser, which requires Users, and AllUsers, which requires
 * the switch. ResetAllMFAUsersProcModel differs only by defaulting to the AllUsers set. The
 * process runs the base BeginProcess first, then hands the site, the users, and the MFA id and
 * type held by UsersHelper to MFAProcHelper.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ConnectionProc
{
    public class ResetMFAUsersProcModel : BaseMFAUsersProcModel
    {
        [Parameter(Mandatory = true, ParameterSetName = "SpecificUser")]
        public string[] Users { get; set; }

        [ValidateRange]
        [Parameter(Mandatory = false)]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [RASOptions(HiddenInREST = true)]
        [Parameter(Mandatory = true, ParameterSetName = "AllUsers")]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter AllUsers { get; set; }

        public override string DefaultParameterSetName()
        {
            return "SpecificUser";
        }
    }

    /// <summary>
    /// Same parameters as its base; only the default parameter set changes.
    /// </summary>
    public class ResetAllMFAUsersProcModel : ResetMFAUsersProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "AllUsers";
        }
    }

    [SignalRCommand("Reset", "MFAUsers", typeof(ResetMFAUsersProc), typeof(ResetMFAUsersProcModel), APIVersion.v5)]
    public class ResetMFAUsersProc : BaseMFAUsersProc<ResetMFAUsersProcModel>
    {
        public ResetMFAUsersProc(IContext context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            base.BeginProcess();

            // SwitchParameter converts to false when the switch was not given, so the
            // specific-user path is the default. SiteId is passed through unchanged, including 0.
            if (!InputModel.AllUsers)
            {
                MFAProcHelper.ResetUsers(InputModel.SiteId, InputModel.Users, UsersHelper.MFAId, UsersHelper.Type);
            }
            else
            {
                MFAProcHelper.ResetAllUsers(InputModel.SiteId, UsersHelper.MFAId, UsersHelper.Type);
            }

            // Nothing is returned to the caller.
            return null;
        }
    }
}
