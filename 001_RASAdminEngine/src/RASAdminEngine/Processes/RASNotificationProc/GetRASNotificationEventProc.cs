/*
 * Lists event notifications or fetches one by id, using the typed lookups of the shared base with
 * T fixed to RASNotificationEvent.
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
    public sealed class GetRASNotificationEventProcModel : BaseInputModel
    {
        /// <summary>
        /// Used only for the list; it is ignored when Id is given.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        [Parameter(Mandatory = false, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32? Id { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    [SignalRCommand("Get", "RASNotificationEvent", typeof(GetRASNotificationEventProc), typeof(GetRASNotificationEventProcModel))]
    public sealed class GetRASNotificationEventProc : BaseRASNotificationProc<RASNotificationEvent, GetRASNotificationEventProcModel>
    {
        public GetRASNotificationEventProc(Context context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            // With Id, the object comes back only if its runtime type is exactly
            // RASNotificationEvent, otherwise null. Without Id, the site's list is filtered the
            // same way, so resource notifications do not appear here.
            return InputModel.Id.HasValue ? GetNotificationByID(InputModel.Id.Value) : (object)GetAllNotifications<RASNotificationEvent>(InputModel.SiteId);
        }
    }
}
