/*
 * Writes a theme's images to files and returns their paths. The model adds an image-type flag set
 * and an optional existing output directory to the theme selector. BeginProcess loads the theme,
 * falls back to a new temporary directory, and calls GetImage once for each requested flag.
 * GetImage decodes the theme's Base64 data, or, when there is none, reads a file from the RAS
 * installation folder, then writes the bytes under DirPath. Requesting no image is an error, and
 * REST or web-console logons that produce several files also get the folder zipped.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ThemeProc
{
    public class GetThemeImageProcModel : GetThemeProcModel
    {
        /// <summary>
        /// Defaults to All. BeginProcess tests each image kind with HasFlag, so any combination of
        /// flags can be requested.
        /// </summary>
        [Parameter(Mandatory = false)]
        public ThemeImageTypes ImageType { get; set; } = ThemeImageTypes.All;
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = true)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public new string Name { get => m_Name; set => m_Name = value; }
        /// <summary>
        /// DirPath names no parameter set, so it applies to both the Name and the Id selection.
        /// </summary>
        [Parameter(Mandatory = false, Position = 1)]
        [ValidateNotNullOrEmpty()]
        public string DirPath { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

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
    [SignalRCommand("Get", "ThemeImage", typeof(GetThemeImageProc), typeof(GetThemeImageProcModel), APIVersion.v5)]
    public class GetThemeImageProc : BaseGetThemeProc<GetThemeImageProcModel>
    {
        /// <summary>
        /// Collects each written path; its Count decides whether the request was empty and whether
        /// zipping applies.
        /// </summary>
        private readonly RASFiles imagePaths;
        /// <summary>
        /// Keys are the first two bytes of image data as lower-case hex, and values are the file
        /// extensions to use. BeginProcess adds an ".ico" entry only when a favicon is requested.
        /// </summary>
        private readonly Dictionary<string, string> fileExtDict;
        private readonly CommonProcessHelper CommonProcessHelper;

        public GetThemeImageProc(Context context)
            : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
            imagePaths = new RASFiles();
            fileExtDict = new Dictionary<string, string>
            {
                {"ffd8", ".jpg"},
                {"8950", ".png"},
                {"4749", ".gif"},
                {"424d", ".bmp"}
            };
        }

        /// <summary>
        /// fileExt changes only when the table has the key; unknown leading bytes keep the caller's
        /// default extension.
        /// </summary>
        private void UpdateFileExtension(string hex, ref string fileExt)
        {
            if (fileExtDict.ContainsKey(hex))
                fileExt = fileExtDict[hex];
        }

        /// <summary>
        /// Returns the path written, DirPath + separator + fileName + final extension.
        /// checkForFileExt lets stored data override fileExt; keepFileName drops the "default_"
        /// prefix for the installation fallback.
        /// </summary>
        private string GetImage(string base64Data, string fileName, string fileExt, bool checkForFileExt = false, bool keepFileName = false)
        {
            byte[] Bytes;
            if (string.IsNullOrEmpty(base64Data))
            {
                // With no stored data the bytes come from the installation folder. For example,
                // "company_logo" and ".png" read installation path + separator +
                // "default_company_logo.png", and keepFileName=true leaves the prefix out.
                string FolderName = Path.DirectorySeparatorChar.ToString();
                if (!keepFileName)
                    FolderName += "default_";
                string defaultImagePath = CurrentSession.GetRASServerInstallationPath() + FolderName + fileName + fileExt;
                Bytes = File.ReadAllBytes(defaultImagePath);
            }
            else
            {
                // Invalid Base64 makes Convert.FromBase64String throw a FormatException, which
                // ends the command.
                Bytes = Convert.FromBase64String(base64Data);

                if (checkForFileExt)
                {
                    // Example: data starting 0x89 0x50 gives "8950", so the file is saved as
                    // ".png" whatever default the caller passed.
                    StringBuilder builder = new StringBuilder(4);
                    builder.AppendFormat("{0:x2}", Bytes[0]);
                    builder.AppendFormat("{0:x2}", Bytes[1]);
                    UpdateFileExtension(builder.ToString().ToLower(CultureInfo.CurrentCulture), ref fileExt);
                }
            }

            // Fallback images are also copied into DirPath, so every returned path lies in the
            // output directory. File.WriteAllBytes overwrites a file that already has this name.
            string imagePath = InputModel.DirPath + Path.DirectorySeparatorChar + fileName + fileExt;
            File.WriteAllBytes(imagePath, Bytes);
            return imagePath;
        }

        protected override object BeginProcess()
        {
            Theme theme = (Theme)base.BeginProcess();

            // This has to happen before any GetImage call, because GetImage builds every output
            // path from DirPath.
            if (string.IsNullOrEmpty(InputModel.DirPath))
                InputModel.DirPath = RASFiles.CreateTempDirectory();

            if (InputModel.ImageType.HasFlag(ThemeImageTypes.CompanyLogo))
                imagePaths.Add(GetImage(theme.UserPortal.Branding.CompanyLogo, "company_logo", ".png", checkForFileExt: true, keepFileName: false));

            if (InputModel.ImageType.HasFlag(ThemeImageTypes.FaviconIcon))
            {
                // The ".ico" entry is added only here, after the company logo has been handled. As
                // a result, a logo whose data begins with "0000" keeps its own default extension.
                fileExtDict.Add("0000", ".ico");
                imagePaths.Add(GetImage(theme.UserPortal.Branding.FaviconIcon, "favicon", ".ico", checkForFileExt: true, keepFileName: false));
            }

            // Windows-client images skip the leading-byte check, so they are always saved with the
            // extension passed here.
            if (InputModel.ImageType.HasFlag(ThemeImageTypes.ConnectionBanner))
                imagePaths.Add(GetImage(theme.WindowsClient.Branding.ConnectionBanner, "win_banner", ".bmp", checkForFileExt: false, keepFileName: false));
            if (InputModel.ImageType.HasFlag(ThemeImageTypes.ApplicationIcon))
                imagePaths.Add(GetImage(theme.WindowsClient.Branding.ApplicationIcon, "win_icon", ".ico", checkForFileExt: false, keepFileName: false));

            if (InputModel.ImageType.HasFlag(ThemeImageTypes.WorkAreaImage))
                imagePaths.Add(GetImage(null, Path.GetFileName(CommonProcessHelper.GetWorkAreaImagePath((uint)theme.UserPortal.Color.WorkAreaImage, false)), "", checkForFileExt: false, keepFileName: true));

            // Zero paths means ImageType held none of the five flags tested above.
            if (imagePaths.Count < 1)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_NO_IMAGE_TYPE_WAS_REQUESTED);
            // A single file is never zipped; the zip is built only when there is more than one
            // path and the logon is REST API or web console.
            if (GetContext().LogonType is LogonType.RestAPI or LogonType.WebConsole && imagePaths.Count > 1) // the REST controllers log on as WebConsole
                GetSession().ZipFolder(imagePaths.CreateZipPath("RASThemeImages"));

            return imagePaths;
        }
    }
}
