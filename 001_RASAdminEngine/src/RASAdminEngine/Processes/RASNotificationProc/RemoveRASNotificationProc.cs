/*
 * Deletes a notification of either kind, named by id or by a piped object, and does nothing when
 * the id finds no object.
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
    public sealed class RemoveRASNotificationProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Id")]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 Id { get; set; }

        /// <summary>
        /// Only this set takes pipeline input, so piped notifications bind here.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, Position = 0, ParameterSetName = "InputObject")]
        public RASNotificationEvent InputObject { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public sealed class RemoveRASNotificationProc : BaseRASNotificationProc<RASNotificationEvent, RemoveRASNotificationProcModel>
    {
        public RemoveRASNotificationProc(Context context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            RASNotificationEvent notif = null;
            switch (InputModel.ParameterSetName)
            {
                case "Id":

                    // Calls the helper directly instead of the typed base lookup, so resource
                    // notifications are found too. The direct cast throws if the object is not a
                    // RASNotificationEvent.
                    notif = (RASNotificationEvent)ListsProcessHelper.GetListObjByID(RASObjects.Notification, InputModel.Id, false);
                    break;
                case "InputObject":

                    // Taken as is; DeleteNotification reads only its Id.
                    notif = InputModel.InputObject;
                    break;
                default:

                    throw new RASOperationException("Invalid parameters", Core.Exceptions.RASErrorCategory.InvalidArgument);
            }
            // A null result skips the delete without an error, unlike the event and resource
            // removers.
            if(notif != null) DeleteNotification(notif);
            return null;
        }
    }
}
