/*
 * Assigns a persistent VDI guest, identified by host id and guest Id, to a user given either by
 * name or by SID, through VDIProcessHelper.SetPersGuestObj.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIGuestProc
{
    public class SetVDIPersistentGuestProcModel : BaseInputModel
    {
        /// <summary>
        /// User and SID sit in separate parameter sets, so a call binds one of them and the other
        /// stays null when both are passed to the helper.
        /// </summary>
        [Parameter(ParameterSetName = "User", Mandatory = true)]
        [ValidateLength(1, 255)]
        public string User { get; set; }

        [Parameter(ParameterSetName = "SID", Mandatory = true)]
        [ValidateLength(1, 255)]
        public string SID { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 VDIHostId { get; set; }

        [Parameter(Mandatory = true)]
        public String VDIGuestId { get; set; }

        /// <summary>
        /// SiteId stays 0 when omitted and is forwarded unchanged.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        public override string DefaultParameterSetName()
        {
            return "User";
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public class SetVDIPersistentGuestProc : BaseProcess<SetVDIPersistentGuestProcModel>
    {
        private VDIProcessHelper VDIProcessHelper;

        public SetVDIPersistentGuestProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            VDIProcessHelper.SetPersGuestObj(InputModel.VDIHostId, InputModel.VDIGuestId, InputModel.SiteId, InputModel.User, InputModel.SID);

            return null;
        }
    }
}
