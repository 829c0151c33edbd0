/*
 * Registers an "Add ThemeCustomImage" command that stores an image file as a custom theme image
 * for a site. The input model expands environment variables in the path and checks that the file
 * exists before base validation runs. The process then works out a display name and an image
 * format from the path and passes them, with the site and the path, to ThemeProcessHelper in a
 * single call. It returns null, so the command outputs no object.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Themes;
using RASAdminEngine.Core.Process;
using System;
using System.IO;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ThemeProc
{
    public class AddThemeCustomImageProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Name { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint SiteId { get; set; }

        private string _imageFile;

        [Parameter(Mandatory = true)]
        [ValidateLength(1, 255)]
        [RASOptions(HiddenInREST = true)]
        [FilePath(".jpeg", ".jpg", ".svg", ".png")]
        public string ImageFile
        {
            get { return this._imageFile; }
            // A null assignment is ignored and the previous value stays. Any other value has %VAR%
            // tokens expanded before it is stored, so the existence and extension checks both see
            // the expanded path.
            set { if (value != null) this._imageFile = Environment.ExpandEnvironmentVariables(value); }
        }

        public override bool ValidateInputModel()
        {
            // This check runs before base validation, so a missing file is reported as not-found,
            // with the path as the message parameter.
            if (!File.Exists(ImageFile))
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_FILE_DOES_NOT_EXIST, new object[] { ImageFile });
            }

            return base.ValidateInputModel();
        }

    }

	[SignalRCommand("Add", "ThemeCustomImage", typeof(AddThemeCustomImageProc), typeof(AddThemeCustomImageProcModel), APIVersion.v5)]
	public class AddThemeCustomImageProc : BaseProcess<AddThemeCustomImageProcModel>
	{
		private readonly ThemeProcessHelper ThemeProcessHelper;

		public AddThemeCustomImageProc(Context context) : base(context)
        {
			ThemeProcessHelper = new(CurrentSession);
        }

		private ImageFormatType GetImageFormatType()
        {
            // The extension is lowercased, so ".JPG" is treated like ".jpg", and both ".jpg" and
            // ".jpeg" map to the jpg format. Any other extension throws an invalid-type error.
            switch (System.IO.Path.GetExtension(InputModel.ImageFile).ToLower())
            {
                case ".jpg":
                case ".jpeg":
                    return ImageFormatType.jpg;
                case ".png":
                    return ImageFormatType.png;
                case ".svg":
                    return ImageFormatType.svg;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_TYPE_IS_NOT_VALID);
            }
        }

		protected override object BeginProcess()
        {
            // A null or empty Name falls back to the file name without its extension. For example,
            // "C:\img\logo.png" gives "logo".
            string nameToUse = string.IsNullOrEmpty(InputModel.Name) ? System.IO.Path.GetFileNameWithoutExtension(InputModel.ImageFile) : InputModel.Name;

			// GetImageFormatType is evaluated as an argument, so an unsupported extension throws
			// before the helper is called.
			ThemeProcessHelper.CreateThemeCustomImage(nameToUse, GetImageFormatType(), InputModel.SiteId, InputModel.ImageFile);

			return null;
        }
    }
}
