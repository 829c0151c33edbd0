/*
 * Updates one event notification through the shared Set model, addressed by id or by the passed
 * object.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RASNotificationProc
{
    public sealed class SetRASNotificationEventProc : BaseRASNotificationProc<RASNotificationEvent, BaseSetRASNotificationProcModel<RASNotificationEvent>>
    {
        public SetRASNotificationEventProc(Context context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            // A passed object overrides Id, so the update targets that object's own id.
            if (InputModel.InputObject != null) InputModel.Id = InputModel.InputObject.Id;            
            // The helper receives InputModel along with the id.
            UpdateRASNotificationObjectByID(InputModel.Id);
            return null;
        }
    }
}
