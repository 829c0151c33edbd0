/*
 * Find-MFAUsers searches MFA users by a pattern and returns the matching names. After the base
 * process validates the MFA id and type, the site, the Like pattern, the MFA id and the type are
 * passed to MFAProcessHelper.FindUsers. Like is mandatory and may not be empty.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Exceptions;
using System;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels.MFA;

namespace RASAdminEngine.Processes.ConnectionProc
{
    public class FindMFAUsersProcModel : BaseMFAUsersProcModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string Like { get; set; }

        public FindMFAUsersProcModel() : base() { }
    }

    [SignalRCommand("Find", "MFAUsers", typeof(FindMFAUsersProc), typeof(FindMFAUsersProcModel), APIVersion.v5)]
    public class FindMFAUsersProc : BaseMFAUsersProc<FindMFAUsersProcModel> 
    {
        public FindMFAUsersProc(IContext context) : base(context) { }

        protected override object BeginProcess()
        {
            // Sets up and validates UsersHelper, which the call below reads.
            base.BeginProcess();

            // SiteId is passed on as given, including 0; the result is a list with the inner text
            // of each returned node.
            var result = MFAProcHelper.FindUsers(InputModel.SiteId, InputModel.Like, UsersHelper.MFAId, UsersHelper.Type);

            return result;
        }
    }
}
