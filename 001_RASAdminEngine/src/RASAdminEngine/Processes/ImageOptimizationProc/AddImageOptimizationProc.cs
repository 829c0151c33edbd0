/*
 * Adds entries to an image optimization configuration. Each Add command pairs a proc, registered
 * for API v5 through SignalRCommand and doing nothing beyond BaseSetImageOptimizationProc, with a
 * model whose UpdateObject edits the ImageOptimization object it is given. The component, service
 * and scheduled task models here follow one pattern: a null model returns false, an entry already
 * in the list throws ResourceExists before anything changes, and otherwise the entry is added and
 * true is returned.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;
using RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    [SignalRCommand("Add", "ImageOptimizationRegistry", typeof(AddImageOptimizationRegistryProc), typeof(AddImageOptimizationRegistryProcModel), APIVersion.v5)]
    public class AddImageOptimizationRegistryProc : BaseSetImageOptimizationProc<AddImageOptimizationRegistryProcModel>
    {
        public AddImageOptimizationRegistryProc(IContext context) : base(context)
        {
        }
    }

    /// <summary>
    /// Adds a Windows component: a predefined one by its name, or a custom one when a display name or aliases are given.
    /// </summary>
    public class AddImageOptimizationWindowsComponentProcModel : BaseWindowsComponentProcModel
    {
        public override bool UpdateObject(ImageOptimization model)
        {
            if (model == null)
                return false;

            // A name counts as taken if the predefined list contains it or any custom entry has
            // the same ComponentName by case-sensitive string comparison, so a custom entry cannot
            // reuse a predefined name, nor the reverse.
            if (model.WindowsComponents.PredefinedList.Contains(ComponentName) || model.WindowsComponents.CustomList.Any(x => x.ComponentName == ComponentName))
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_ENTRY_ALREADY_IN_LIST);

            // Without a display name or aliases the name goes into the predefined list; either one
            // makes a custom WindowsComponent holding all three, so giving only Aliases still
            // yields a custom entry.
            if (string.IsNullOrEmpty(DisplayName) && string.IsNullOrEmpty(Aliases))
                model.WindowsComponents.PredefinedList.Add(ComponentName);
            else
                model.WindowsComponents.CustomList.Add(new WindowsComponent(ComponentName, DisplayName, Aliases));

            //list again from the predefined and the custom ones
            model.WindowsComponents.WindowsComponentsList.Clear();
            return true;
        }
    }

    [SignalRCommand("Add", "ImageOptimizationWindowsComponent", typeof(AddImageOptimizationWindowsComponentProc), typeof(AddImageOptimizationWindowsComponentProcModel), APIVersion.v5)]
    public class AddImageOptimizationWindowsComponentProc : BaseSetImageOptimizationProc<AddImageOptimizationWindowsComponentProcModel>
    {
        public AddImageOptimizationWindowsComponentProc(IContext context) : base(context)
        {
        }
    }

    /// <summary>
    /// Adds a Windows service: a predefined one by its name, or a custom one when a display name or aliases are given.
    /// </summary>
    public class AddImageOptimizationWindowsServicesProcModel : BaseWindowsServicesProcModel
    {
        public override bool UpdateObject(ImageOptimization model)
        {
            if (model == null)
                return false;

            // The same duplicate test as for components, on ServiceName across the predefined and
            // the custom lists.
            if (model.WindowsServices.PredefinedList.Contains(ServiceName) || model.WindowsServices.CustomList.Any(x => x.ServiceName == ServiceName))
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_ENTRY_ALREADY_IN_LIST);

            if (string.IsNullOrEmpty(DisplayName) && string.IsNullOrEmpty(Aliases))
                model.WindowsServices.PredefinedList.Add(ServiceName);
            else
                model.WindowsServices.CustomList.Add(new WindowsService(ServiceName, DisplayName, Aliases));
            return true;
        }
    }

    [SignalRCommand("Add", "ImageOptimizationWindowsService", typeof(AddImageOptimizationWindowsServicesProc), typeof(AddImageOptimizationWindowsServicesProcModel), APIVersion.v5)]
    public class AddImageOptimizationWindowsServicesProc : BaseSetImageOptimizationProc<AddImageOptimizationWindowsServicesProcModel>
    {
        public AddImageOptimizationWindowsServicesProc(IContext context) : base(context)
        {
        }
    }

    /// <summary>
    /// Adds a Windows scheduled task by its folder and name ("*" for every task of the folder).
    /// </summary>
    public class AddImageOptimizationWindowsScheduledTaskProcModel : BaseSetImageOptimizationProcModel
    {
        /// <summary>
        /// Task name of 1 to 255 characters; the single value "*" stands for the whole folder
        /// rather than one task.
        /// </summary>
        [Parameter(Mandatory = true)]
        [Core.Attributes.ValidateLength(1, 255)]
        public string Task { get; set; }

        /// <summary>
        /// Folder of the task, 1 to 255 characters as given; a trailing backslash is added before
        /// use when it is missing.
        /// </summary>
        [Parameter(Mandatory = true)]
        [Core.Attributes.ValidateLength(1, 255)]
        public string Location { get; set; }

        public override bool UpdateObject(ImageOptimization model)
        {
            if (model == null)
                return false;

            // Normalizes the folder so the duplicate test and the stored path agree: "\Tasks" and
            // "\Tasks\" both become "\Tasks\" and count as one location.
            var location = Location.EndsWith("\\") ? Location : Location + "\\";
            // Duplicate when an existing entry has the same Task and the normalized Location, both
            // compared case-sensitively; nothing is added then.
            if (model.WindowsScheduledTasks.WindowsScheduledTasksList.Any(x => x.Task == Task && x.Location == location))
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_ENTRY_ALREADY_IN_LIST);

            // A "*" entry is of type Folder, any other of type Task.
            var task = new ImageOptimizationWindowsScheduledTask { Type = Task == "*" ? OptimizationFileType.Folder : OptimizationFileType.Task };
            // The path joins folder and task: Task "Cleanup" in "\Tasks\" gives "\Tasks\Cleanup",
            // while "*" gives the folder "\Tasks\" alone.
            task.m_Path = Task == "*" ? location : location + Task;
            task.PopulateTaskAndLocation();
            model.WindowsScheduledTasks.WindowsScheduledTasksList.Add(task);
            return true;
        }
    }

    [SignalRCommand("Add", "ImageOptimizationWindowsScheduledTask", typeof(AddImageOptimizationWindowsScheduledTaskProc), typeof(AddImageOptimizationWindowsScheduledTaskProcModel), APIVersion.v5)]
    public class AddImageOptimizationWindowsScheduledTaskProc : BaseSetImageOptimizationProc<AddImageOptimizationWindowsScheduledTaskProcModel>
    {
        public AddImageOptimizationWindowsScheduledTaskProc(IContext context) : base(context)
        {
        }
    }
}
