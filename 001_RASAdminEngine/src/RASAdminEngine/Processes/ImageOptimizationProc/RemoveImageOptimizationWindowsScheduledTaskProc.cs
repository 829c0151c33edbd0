/*
 * Removes one Windows scheduled task entry, chosen by task name and location, from an image
 * optimization settings object. The process class only passes its context to its base and is tied
 * to the model through the SignalR command attribute. The model's UpdateObject override edits the
 * object it is given: it returns false for a null object, removes a matching entry and throws when
 * none matches.
 */
using System.Linq;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    /// <summary>
    /// Remove windows schedule task process
    /// </summary>
    [SignalRCommand("Remove", "ImageOptimizationWindowsScheduledTask", typeof(RemoveImageOptimizationWindowsScheduledTaskProc), typeof(RemoveImageOptimizationWindowsScheduledTaskProcModel), APIVersion.v5)]
    public class RemoveImageOptimizationWindowsScheduledTaskProc : BaseSetImageOptimizationProc<RemoveImageOptimizationWindowsScheduledTaskProcModel>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"></param>
        public RemoveImageOptimizationWindowsScheduledTaskProc(Context context) : base(context)
        {
        }
    }

    /// <summary>
    /// A model for the remove image optimization windows scheduled task task
    /// </summary>
    public class RemoveImageOptimizationWindowsScheduledTaskProcModel : BaseSetImageOptimizationProcModel
    {
        /// <summary>
        /// task
        /// </summary>
        [Parameter(Mandatory = true)]
        [Core.Attributes.ValidateLength(0, 255)] 
        public string Task { get; set; }

        /// <summary>
        /// location
        /// </summary>
        [Parameter(Mandatory = true)]
        [Core.Attributes.ValidateLength(0, 255)] 
        public string Location { get; set; }

        public override bool UpdateObject(ImageOptimization model)
        {
            if (model == null)
                return false;

            // Both the task and the location must equal the entry's values under ordinal,
            // case-sensitive string equality; when several entries match, only the first is taken.
            var windowsScheduledTasks = model.WindowsScheduledTasks.WindowsScheduledTasksList.Where(x => x.Task == Task && x.Location == Location).FirstOrDefault();
            if (windowsScheduledTasks == null)
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_WINDOWS_SCHEDULED_TASK_DOES_NOT_EXIST);

            // Only this one entry is removed, so any other matching entries stay in the list.
            model.WindowsScheduledTasks.WindowsScheduledTasksList.Remove(windowsScheduledTasks);
            return true;
        }
    }
}
