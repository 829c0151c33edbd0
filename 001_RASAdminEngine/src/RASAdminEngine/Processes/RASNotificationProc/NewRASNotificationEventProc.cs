/*
 * Creates an event notification for a site, refusing a type that the site already has. The model
 * sets Type and clears HasThreshold before the shared base model fills in the rest.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RASNotificationProc
{
    public sealed class NewRASNotificationEventProcModel : BaseNewRASNotificationProcModel<RASNotificationEvent>
    {
        [Parameter(Mandatory = true, Position = 0)]
        public RASNotificationEventType Type { get; set; }

        public override bool UpdateObject(RASNotificationEvent model)
        {
            // The cast converts by numeric value, so each RASNotificationEventType member maps to
            // the RASNotificationType with the same number.
            model.Type = (RASNotificationType)Type;
            model.HasThreshold = false;
            return base.UpdateObject(model);
        }

    }

    public sealed class NewRASNotificationEventProc : BaseRASNotificationProc<RASNotificationEvent, NewRASNotificationEventProcModel>
    {
        public NewRASNotificationEventProc(Context context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            // Only exact RASNotificationEvent objects are scanned, so a resource notification with
            // the same numeric type does not block creation.
            List<RASNotificationEvent> notifications = GetAllNotifications<RASNotificationEvent>(InputModel.SiteId);
            foreach(RASNotificationEvent notif in notifications)
            {
                // Compares numeric values and throws on the first match, so nothing is added in
                // that case.
                if((UInt32)notif.Type == (UInt32)InputModel.Type)
                    throw new RASOperationException($"Notification Event Type ({InputModel.Type}) already exists.", Core.Exceptions.RASErrorCategory.InvalidOperation);
            }
            return AddRASNotification((RASNotificationType)InputModel.Type, InputModel.SiteId);
        }
    }
}
