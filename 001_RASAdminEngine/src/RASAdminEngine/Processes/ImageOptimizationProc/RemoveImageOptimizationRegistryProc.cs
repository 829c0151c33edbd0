/*
 * Removes one registry entry, chosen by id, from an object's image optimization settings. The
 * model's UpdateObject override is the only custom step. The command class adds no code of its own
 * and inherits locating and saving the target from BaseSetImageOptimizationProc, which calls
 * UpdateObject on the matching Optimization block.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;
using RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    public class RemoveImageOptimizationRegistryProcModel : BaseSetImageOptimizationProcModel
    {
        /// <summary>
        /// Id of the registry entry to remove
        /// </summary>
        [Parameter(Mandatory = true)]
        [Core.Attributes.ValidateRange(0, uint.MaxValue)]
        public uint RegistryId { get; set; }

        public override bool UpdateObject(ImageOptimization model)
        {
            if (model == null)
                return false;

            // Only the first entry with a matching id is removed. An id that is not in the list
            // throws instead of returning false. A null model returns false and changes nothing.
            var temp = model.Registry.RegistryList.Where(x => x.Id == RegistryId).FirstOrDefault();
            if (temp == null)
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_REGISTRY_DOES_NOT_EXIST_IN_LIST);

            model.Registry.RegistryList.Remove(temp);

            return true;
        }

        internal bool RemoveRegistry(ImageOptimization settings, Registry reg)
        {
            settings.Registry.RegistryList.Remove(reg);
            return true;
        }
    }

    [SignalRCommand("Remove", "ImageOptimizationRegistry", typeof(RemoveImageOptimizationRegistryProc), typeof(RemoveImageOptimizationRegistryProcModel), Core.Interfaces.APIVersion.v5)]
    public class RemoveImageOptimizationRegistryProc : BaseSetImageOptimizationProc<RemoveImageOptimizationRegistryProcModel>
    {
        public RemoveImageOptimizationRegistryProc(Core.Context context) : base(context)
        {
        }
    }
}
