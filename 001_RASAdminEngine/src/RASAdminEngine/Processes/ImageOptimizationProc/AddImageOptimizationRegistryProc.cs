/*
 * Adds one registry entry, built from this model's inherited registry fields, to an image
 * optimization object's registry list. It refuses duplicates and then hands the model to the base
 * update.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;
using RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories;
using RASAdminEngine.Core.Parsing;
using System;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    public class AddImageOptimizationRegistryProcModel : BaseRegistryProcModel
    {
        public override bool UpdateObject(Core.OutputModels.ImagesOptimization.ImageOptimization model)
        {
            if (model == null)
                return false;

            Registry reg = new Registry()
            {
                Action = Action,
                RegistryName = RegistryName,
                DWORDValue = DWORDValue,
                DisplayName = DisplayName,
                HiveType = HiveType,
                Path = Path,
                RegType = RegType,
                StringValue = StringValue
            };

            // Contains relies on how Registry compares for equality. A matching entry already in
            // the list raises a resource-exists error before anything is added.
            if (model.Registry.RegistryList.Contains(reg))
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_ENTRY_ALREADY_IN_LIST);

            model.Registry.AddRegistry(reg);
            // The entry is added before the base update runs, so the base receives the model with
            // the new entry already in its list.
            return base.UpdateObject(model);
        }
    }
}
