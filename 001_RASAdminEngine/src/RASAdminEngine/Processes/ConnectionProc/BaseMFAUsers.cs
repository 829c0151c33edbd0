/*
 * Shared base for the MFA user commands. The model carries MFAId, defaulting to 0, and Type,
 * defaulting to TOTP. The base process builds an MFAProcessHelper from the current session. Its
 * BeginProcess creates and validates an MFAUsersHelper from the model, and derived processes call
 * it first before using UsersHelper.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using System;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.ConnectionProc
{
    public class BaseMFAUsersProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        public uint MFAId { get; set; } = 0;

        [Parameter(Mandatory = false)]
        public MFAUsersType Type { get; set; } = MFAUsersType.TOTP;

        public BaseMFAUsersProcModel() : base() { }
    }

    public abstract class BaseMFAUsersProc<T> : BaseProcess<T> where T : BaseMFAUsersProcModel
    {
        protected IMFAProcessHelper MFAProcHelper { get; set; }
        internal MFAUsersHelper UsersHelper { get; set; }

        public BaseMFAUsersProc(IContext context) : base(context) 
        {
            MFAProcHelper = new MFAProcessHelper(CurrentSession);   
        }

        protected override object BeginProcess()
        {
            // UsersHelper is null until this runs, so derived processes must call
            // base.BeginProcess before reading UsersHelper.MFAId or UsersHelper.Type.
            UsersHelper = new MFAUsersHelper(InputModel.MFAId, InputModel.Type);
            UsersHelper.Validate(PEContext);
            return null;
        }
    }
}
