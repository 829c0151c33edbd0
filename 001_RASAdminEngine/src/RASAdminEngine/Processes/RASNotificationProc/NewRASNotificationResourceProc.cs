/*
 * Creates a resource notification for a site. The model writes Type and marks the object as having
 * a threshold. It copies Threshold and Direction only when the caller bound them, then lets the
 * shared base model apply the common settings.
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
    public sealed class NewRASNotificationResourceProcModel : BaseNewRASNotificationProcModel<RASNotificationResource>
    {
        [Parameter(Mandatory = true, Position = 1)]
        public RASNotificationResourceType Type { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 100)]
        public UInt32 Threshold { get; set; }

        /// <summary>
        /// The RisesAbove initializer never reaches the model by itself, because UpdateObject
        /// writes Direction only when it was bound.
        /// </summary>
        [Parameter(Mandatory = false)]
        public ThresholdDirection Direction { get; set; } = ThresholdDirection.RisesAbove;
        
        public override bool UpdateObject(RASNotificationResource model)
        {
            model.Type = (RASNotificationType)Type;
            // Without this check, an unbound Threshold would overwrite the model with 0, which is
            // outside the 1..100 range.
            if (BoundParameters.Contains("Threshold")) model.Threshold = Threshold; 
            if (BoundParameters.Contains("Direction")) model.Direction = (ThresholdDirection)Direction;
            model.HasThreshold = true;            
            return base.UpdateObject(model);
        }
    }

    public sealed class NewRASNotificationResourceProc : BaseRASNotificationProc<RASNotificationResource, NewRASNotificationResourceProcModel>
    {
        public NewRASNotificationResourceProc(Context context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            // There is no duplicate-type check here, unlike NewRASNotificationEventProc.
            return AddRASNotification((RASNotificationType)InputModel.Type, InputModel.SiteId);
        }
    }
}
