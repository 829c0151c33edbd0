/*
 * Input model that removes one Windows component by name from an object's image optimization
 * settings. The shared set base class calls its UpdateObject on the target's Optimization block
 * and then saves the object.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;
using RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories;
using System;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    public class RemoveImageOptimizationWindowsComponentProcModel : BaseSetImageOptimizationProcModel
    {
        /// <summary>
        /// Name of the Windows component which needs to be removed
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength(0, 255)]
        public string ComponentName { get; set; }

        public override bool UpdateObject(ImageOptimization model)
        {
            if (model == null)
                return false;

            bool success = false;

            // The predefined name list is checked first. The custom list is searched only if no
            // predefined name matched, so a name present in both lists is removed from the
            // predefined list only.
            if (model.WindowsComponents.PredefinedList.Contains(ComponentName))
            {
                model.WindowsComponents.PredefinedList.Remove(ComponentName);
                success = true;
            }

            if (!success)
            {
                // Only the first custom entry whose ComponentName exactly equals the input is
                // removed.
                var temp = model.WindowsComponents.CustomList.Where(x => x.ComponentName == ComponentName).FirstOrDefault();
                if (temp != null)
                {
                    model.WindowsComponents.CustomList.Remove(temp);
                    success = true;
                }
            }

            // A name found in neither list throws here, so nothing is cleared.
            if (!success)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_WINDOWS_COMPONENT_LIST_WAS_NOT_FOUND);

            //remove all from new listing
            model.WindowsComponents.WindowsComponentsList.Clear();

            return true;
        }
    }
}
