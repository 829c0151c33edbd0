/*
 * Returns the notification defaults for a site: the process creates an empty
 * RASNotificationDefaults and lets GenericProcessHelper fill it for the requested site.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RASNotificationProc
{
    public sealed class GetRASNotificationDefaultsProcModel : BaseInputModel
    {
        /// <summary>
        /// There is no range check, so 0 is accepted here, unlike the SiteId of the other
        /// notification models.
        /// </summary>
        [Parameter(Mandatory = false)]
        public UInt32 SiteId { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    [SignalRCommand("Get","RASNotificationDefaults", typeof(GetRASNotificationDefaultsProc), typeof(GetRASNotificationDefaultsProcModel))]
    public sealed class GetRASNotificationDefaultsProc : BaseProcess<GetRASNotificationDefaultsProcModel>
    {
        private GenericProcessHelper GenericProcessHelper;

        public GetRASNotificationDefaultsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            RASNotificationDefaults ret = new RASNotificationDefaults();
            // Fills ret in place. It passes false where SetRASNotificationDefaultsProc passes true
            // before editing, and this read path calls no unlock step.
            GenericProcessHelper.GetDefaultListObject(ret, InputModel.SiteId, false);
            return ret;
        }
    }
}
