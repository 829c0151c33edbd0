/*
 * Input model for getting a published item's icon by id, with an optional output directory, size
 * and format. Validation rejects a directory that does not exist and the combined size with PNG,
 * and it fills in a size from the format when none was given before base validation runs.
 */
using System.IO;
using System.Management;
using Parameter = System.Management.Automation.ParameterAttribute;
using System.Security.Principal;

using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.PublishingProc
{
    public class GetPubItemIconProcModel : BasePubItemGetUpdateProcModel
    {
        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [Parameter(Mandatory = false, Position = 1)]
        [ValidateNotNullOrEmpty]
        public string DirPath { get; set; }

        [Parameter(Mandatory = false)]
        public IconSizes? IconSize { get; set; }

        [Parameter(Mandatory = false)]
        public IconFormat Format { get; set; } = IconFormat.ICO;

        public override string DefaultParameterSetName()
        {
            return ParameterSet.Id;
        }

        public override bool ValidateInputModel()
        {
            // An empty or missing DirPath skips the existence check.
            if (!string.IsNullOrEmpty(DirPath) &&
                !Directory.Exists(DirPath))
            {
                throw new RASOperationException(
                    ErrorCode.AdminEngine_InvalidArgument,
                    ResourceName.IDS_DIRECTORY_SPECIFIED_DOES_NOT_EXIST);
            }

            if (IconSize.HasValue)
            {
                // Only the exact combination of Normal and HighDefinition is refused for PNG;
                // either size alone passes.
                if (IconSize.Value == (IconSizes.Normal | IconSizes.HighDefinition) &&
                    Format == IconFormat.PNG)
                {
                    throw new RASOperationException(
                        ErrorCode.AdminEngine_InvalidArgument,
                        ResourceName.IDS_ICONFORMAT_DOES_NOT_SUPPORT_ICONSIZE);
                }
            }
            else
            {
                // The default depends on format: ICO gets both sizes, any other format gets Normal
                // only (for example, PNG with no size becomes Normal).
                if (Format == IconFormat.ICO)
                    IconSize = IconSizes.Normal | IconSizes.HighDefinition;
                else
                    IconSize = IconSizes.Normal;
            }

            // Runs after the defaults above, so base validation sees the filled-in IconSize.
            return base.ValidateInputModel();
        }
    }
}
