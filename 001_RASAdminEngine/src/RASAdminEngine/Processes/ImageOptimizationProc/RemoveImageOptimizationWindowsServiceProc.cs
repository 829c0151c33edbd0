/*
 * Removes a Windows service by name from an image optimization settings object, searching its
 * predefined name list first and its custom entry list second. The process class only passes its
 * context to its base, and the model's UpdateObject override makes the change. A null object
 * yields false, and a name found in neither list raises an object-not-found error.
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
    /// Remove windows services process
    /// </summary>
    [SignalRCommand("Remove", "ImageOptimizationWindowsService", typeof(RemoveImageOptimizationWindowsServiceProc), typeof(RemoveImageOptimizationWindowsServiceProcModel), APIVersion.v5)]
    public class RemoveImageOptimizationWindowsServiceProc : BaseSetImageOptimizationProc<RemoveImageOptimizationWindowsServiceProcModel>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"></param>
        public RemoveImageOptimizationWindowsServiceProc(Context context) : base(context)
        {
        }
    }

    /// <summary>
    /// A model for the remove image optimization windows service task
    /// </summary>
    public class RemoveImageOptimizationWindowsServiceProcModel : BaseSetImageOptimizationProcModel
    {
        /// <summary>
        /// Name of the windows service to remove
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength(0, 255)] 
        public string ServiceName { get; set; }

        public override bool UpdateObject(ImageOptimization model)
        {
            if (model == null)
                return false;

            var serviceFound = false;
            // A name found in the predefined list is removed there and the custom list is never
            // searched, so a name present in both lists keeps its custom entry.
            if (model.WindowsServices.PredefinedList.Contains(ServiceName))
            {
                model.WindowsServices.PredefinedList.Remove(ServiceName);
                serviceFound = true;
            }

            if (!serviceFound)
            {
                // Matching uses ordinal, case-sensitive equality, and only the first custom entry
                // with that name is removed.
                var windowsService = model.WindowsServices.CustomList.Where(x => x.ServiceName == ServiceName).FirstOrDefault();
                if (windowsService != null)
                {
                    model.WindowsServices.CustomList.Remove(windowsService);
                    serviceFound = true;
                }
            }

            if (!serviceFound)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_WINDOWS_COMPONENT_LIST_WAS_NOT_FOUND);

            return true;
        }
    }
}
