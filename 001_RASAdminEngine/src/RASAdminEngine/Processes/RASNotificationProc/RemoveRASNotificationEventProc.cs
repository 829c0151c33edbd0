/*
 * Deletes one event notification, named either by id or by a passed object, and reports an error
 * when no event notification is found.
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
    public sealed class RemoveRASNotificationEventProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Id")]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 Id { get; set; }

        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "InputObject")]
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

    public sealed class RemoveRASNotificationEventProc : BaseRASNotificationProc<RASNotificationEvent, RemoveRASNotificationEventProcModel>
    {
        public RemoveRASNotificationEventProc(Context context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            RASNotificationEvent notification = null;
            switch (InputModel.ParameterSetName)
            {
                case "Id":

                    // This is a typed lookup: an id that holds a resource notification yields null
                    // and ends in the not-found error below.
                    notification = GetNotificationByID(InputModel.Id);
                    break;
                case "InputObject":

                    // Used as given without a lookup; only its Id is passed on to the delete.
                    notification = InputModel.InputObject;
                    break;
                default:

                    // Reached only for a parameter set other than Id and InputObject.
                    throw new RASOperationException("Invalid parameters", Core.Exceptions.RASErrorCategory.InvalidArgument);
            }
            // Unlike RemoveRASNotificationProc, a missing target is an error rather than a silent
            // no-op.
            if (notification == null) throw new RASOperationException($"The specified event notification was not found!", Core.Exceptions.RASErrorCategory.ObjectNotFound);
            DeleteNotification(notification);
            // Nothing is returned on success.
            return null;
        }
    }
}
