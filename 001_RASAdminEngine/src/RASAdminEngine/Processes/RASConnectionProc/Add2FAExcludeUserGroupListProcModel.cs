/*
 * Input for adding one account to the exclusion list held in TwoFactorAuthSetting. Account is
 * mandatory and 1 to 255 characters long, and Type defaults to User. Validate rejects an empty
 * account and any Type other than User or Group. UpdateObject then hands account and type to
 * AddUserGroup.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using Newtonsoft.Json;
using RASAdminEngine.Core.Parsing;

namespace RASAdminEngine.Processes.RASConnectionProc
{
    public class Add2FAExcludeUserGroupListProcModel : BaseInputModel<TwoFactorAuthSetting>
    {
        [Parameter(Mandatory = false)]
        public UserType Type { get; set; } = UserType.User;

        [Parameter(Mandatory = true)]
        [ValidateLength(1, 255)]
        public string Account { get; set; }

        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; } = 0;

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(TwoFactorAuthSetting model)
        {
            model.AddUserGroup(this.Account, this.Type);
            return true;
        }

        public override bool Validate()
        {
            if (String.IsNullOrEmpty(this.Account))
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            // Example: Type = Group passes, and any other UserType value throws, so when Validate
            // runs first AddUserGroup receives only User or Group.
            if (this.Type != UserType.User && Type != UserType.Group)
                throw new RASOperationException("Only User/Group Type is allowed.", RASErrorCategory.InvalidOperation);

            return true;
        }
    }
}
