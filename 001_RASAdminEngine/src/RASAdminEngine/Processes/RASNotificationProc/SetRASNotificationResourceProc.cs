/*
 * Updates one resource notification: the model adds Threshold and Direction to the shared Set
 * model and then applies the common settings.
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
    public sealed class SetRASNotificationResourceProcModel : BaseSetRASNotificationProcModel<RASNotificationResource>
    {
        /// <summary>
        /// There is no 1..100 check here, unlike the Threshold of
        /// NewRASNotificationResourceProcModel.
        /// </summary>
        [Parameter(Mandatory = false)]
        public UInt32? Threshold { get; set; }

        [Parameter(Mandatory = false)]
        public ThresholdDirection? Direction { get; set; }

        public override bool UpdateObject(RASNotificationResource model)
        {
            // Unbound values keep the stored ones; the base UpdateObject then applies the shared
            // fields.
            model.Threshold = Threshold.GetValueOrDefault(model.Threshold);
            model.Direction = Direction.GetValueOrDefault(model.Direction);
            return base.UpdateObject(model);
        }

        public override bool Validate()
        {
            // Threshold or Direction alone is enough. Only when both are absent does the base
            // check for other settings, and that check throws if none are given.
            return (Threshold == null && Direction == null) ? base.Validate() : true;
        }
    }

    public sealed class SetRASNotificationResourceProc : BaseRASNotificationProc<RASNotificationResource, SetRASNotificationResourceProcModel>
    {
        public SetRASNotificationResourceProc(Context context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            if (InputModel.InputObject != null) InputModel.Id = InputModel.InputObject.Id;
            UpdateRASNotificationObjectByID(InputModel.Id);
            return null;
        }
    }
}
