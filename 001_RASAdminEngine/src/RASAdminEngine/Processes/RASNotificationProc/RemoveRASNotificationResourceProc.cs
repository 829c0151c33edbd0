/*
 * Deletes one resource notification, named by id or by a passed object, and throws ObjectNotFound
 * when no resource notification matches.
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
    public sealed class RemoveRASNotificationResourceProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Id")]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 Id { get; set; }

        /// <summary>
        /// Not marked ValueFromPipeline, so unlike RemoveRASNotificationProc, this object must be
        /// passed by name or position.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "InputObject")]
        public RASNotificationResource InputObject { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public sealed class RemoveRASNotificationResourceProc : BaseRASNotificationProc<RASNotificationResource, RemoveRASNotificationResourceProcModel>
    {
        public RemoveRASNotificationResourceProc(Context context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            RASNotificationResource resource = null;
            switch (InputModel.ParameterSetName)
            {
                case "Id":

                    // Typed lookup with T as RASNotificationResource: an id that belongs to an
                    // event notification returns null and triggers the not-found error.
                    resource = GetNotificationByID(InputModel.Id);
                    break;
                case "InputObject":

                    // Used as given; only its Id reaches the delete.
                    resource = InputModel.InputObject;
                    break;
                default:

                    // Only a parameter set other than Id and InputObject gets here.
                    throw new RASOperationException("Invalid parameters", Core.Exceptions.RASErrorCategory.InvalidArgument);
            }
            if(resource == null) throw new RASOperationException($"The specified resource notification was not found!", Core.Exceptions.RASErrorCategory.ObjectNotFound);
            // Resources can be passed to DeleteNotification because its parameter is the
            // RASNotificationEvent base type.
            DeleteNotification(resource);
            return null;
        }
    }
}
