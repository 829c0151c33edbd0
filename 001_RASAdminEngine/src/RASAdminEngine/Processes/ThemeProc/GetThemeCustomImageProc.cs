/*
 * Lists a site's theme custom images, or hands one custom image, chosen by Id, to
 * ThemeProcessHelper together with a directory. The model rejects a DirPath that is given but does
 * not exist. BeginProcess then branches on the parameter set. "List" returns the helper's result
 * for SiteId at once. "Id" passes DirPath through RASFiles.CheckOrCreateDirectory, checks the
 * result and only then calls the helper with Id and the path.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Themes;
using RASAdminEngine.Core.Process;
using System.IO;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ThemeProc
{
    public class GetThemeCustomImageProcModel : BaseInputModel<ThemeCustomImage>
    {
        [Parameter(ParameterSetName = "List", Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }
        /// <summary>
        /// The REST interface hides this parameter, and only the Id set accepts it. Because it is
        /// optional, BeginProcess also runs an empty value through CheckOrCreateDirectory.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 1)]
        [ValidateNotNullOrEmpty()]
        [RASOptions(HiddenInREST = true)]
        public string DirPath { get; set; }

        public override string DefaultParameterSetName()
        {
            return "List";
        }

        /// <summary>
        /// An empty DirPath passes this check; only a non-empty path naming a directory that does
        /// not exist is rejected here, before the process runs.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if (!string.IsNullOrEmpty(DirPath) &&
                !Directory.Exists(DirPath))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
                    ResourceName.IDS_DIRECTORY_SPECIFIED_DOES_NOT_EXIST);
            }

            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Get", "ThemeCustomImage", typeof(GetThemeCustomImageProc), typeof(GetThemeCustomImageProcModel), APIVersion.v5)]
    public class GetThemeCustomImageProc : BaseProcess<GetThemeCustomImageProcModel>
    {
        private readonly ThemeProcessHelper ThemeProcessHelper;

        public GetThemeCustomImageProc(Context context)
            : base(context)
        {
            ThemeProcessHelper = new ThemeProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "List":
                    return ThemeProcessHelper.GetThemeCustomImage(InputModel.SiteId);
                case "Id":
                    // The returned path replaces the caller's value. An empty result ends the
                    // command with a "directory path is required" error.
                    InputModel.DirPath = RASFiles.CheckOrCreateDirectory(InputModel.DirPath);
                    if (string.IsNullOrEmpty(InputModel.DirPath))
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_DIRECTORY_PATH_IS_REQUIRED);
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // Only the Id branch reaches this point, since "List" returns and any other set name
            // throws. The directory is checked again because its value may now come from
            // CheckOrCreateDirectory rather than from validated input.
            if (!Directory.Exists(InputModel.DirPath))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_DIRECTORY_PATH_DOES_NOT_EXIST);

            return ThemeProcessHelper.GetThemeCustomImageFile(InputModel.Id, InputModel.DirPath);
        }
    }
}
