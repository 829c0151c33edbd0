/*
 * Adds a local font file to a site's Universal Printing auto-install font list, and to the
 * excluded fonts when asked. Validate only checks that the local file exists. BeginProcess
 * resolves the site, loads the printing settings, copies the file to a temp folder, uploads it,
 * and only then calls UpdateObject, which relies on FontFileName taken from the copy. On any
 * failure the settings table is unlocked and the error rewrapped. The temp copy is deleted whether
 * or not the steps succeed.
 */
using System;
using System.DirectoryServices;
using System.IO;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using SwitchParameter = System.Management.Automation.SwitchParameter;

namespace RASAdminEngine.Processes.RASSettingsProc
{
    public class AddRASPrintingFontProcModel : BaseInputModel<RASPrintingSettings>
    {
        /// <summary>
        /// Zero, the default, means no site was given, and BeginProcess replaces it with the
        /// session's current site.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; } = 0;

        [Parameter(
            Mandatory = true)]
        [ValidateLength(0, 255)]
        public string FontFilePath { get; set; }

        [Parameter(
            Mandatory = false)]
        public SwitchParameter ExcludeFont { get; set; }

        /// <summary>
        /// Set by BeginProcess before UpdateObject runs. While it is null or empty, nothing is
        /// added to the auto-install list.
        /// </summary>
        internal string FontFileName = null;

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(RASPrintingSettings model)
        {
            // The Contains checks keep both lists free of duplicates, so adding the same font
            // twice changes nothing.
            if (!String.IsNullOrEmpty(FontFileName) && !model.AutoInstallFonts.Contains(FontFileName))
            {
                model.AutoInstallFonts.Add(FontFileName);
            }

            if (ExcludeFont && !model.ExcludedFontsArray.Contains(FontFileName))
            {
                model.ExcludedFontsArray.Add(FontFileName);
            }
            return true;
        }

        public override bool Validate()
        {
            // Start with checking file existence
            if (File.Exists(FontFilePath) == false)
            {
                throw new RASOperationException($"Font file ({FontFilePath}) does not exist.", RASErrorCategory.ObjectNotFound);
            }

            return true;
        }
    }

    public class
        AddRASPrintingFontProc : BaseProcess<AddRASPrintingFontProcModel>
    {
        private GenericProcessHelper GenericProcessHelper;

        public AddRASPrintingFontProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            string tempFontFile = "";
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            // Called with true here, unlike the read-only get processes. The catch blocks below
            // unlock the table of the model it returns.
            RASPrintingSettings model = (RASPrintingSettings)GenericProcessHelper.GetGenObjSettings(typeof(RASPrintingSettings), InputModel.SiteId, true);
            if (model == null)
                throw new RASOperationException("RAS Universal Printing settings not found", RASErrorCategory.ObjectNotFound);

            try
            {
                string sTempDir = Path.GetTempPath() + "RASAdminTemp";
                Directory.CreateDirectory(sTempDir);
                // The copy keeps the original file name; for example, D:\Fonts\A.ttf becomes
                // <temp>\RASAdminTemp\A.ttf, overwriting any earlier copy.
                tempFontFile = sTempDir + "\\" + Path.GetFileName((InputModel.FontFilePath));
                // use Overwrite = true,
                File.Copy(InputModel.FontFilePath, tempFontFile, true);

                InputModel.FontFileName = Path.GetFileName(tempFontFile);

                string strSourceDir = Path.GetDirectoryName(tempFontFile);

                string strDestRemotePathRoot = "%2XCommAppData%\\Fonts\\";

                string strErrorDescription = "";
                // A failing return code becomes an exception before UpdateObject, so the settings
                // never list a file that did not upload.
                uint retCode = CurrentSession.UploadFontFiles(InputModel.FontFileName, strSourceDir, strDestRemotePathRoot, ref strErrorDescription);
                if (!CurrentSession.IsSuccess(retCode))
                    CommonProcessHelper.ThrowNewOperationException("Failed to upload auto install font file - " + strErrorDescription, retCode);

                InputModel.UpdateObject(model);

                GenericProcessHelper.SetGenObjSettings(model, InputModel.SiteId);

                CurrentSession.Log("RAS Universal Printing Auto Install Fonts Settings updated.", LogLevel.Verbose);
            }
            catch (RASOperationException errExc)
            {
                GenericProcessHelper.UnlockTable(model);

                throw new RASOperationException("Error occured", errExc.ErrorCategory, errExc);
            }
            catch (Exception ex)
            {
                GenericProcessHelper.UnlockTable(model);

                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, ex);
            }
            finally
            {
                // tempFontFile is still empty if the failure came before the path was built, and
                // File.Exists returns false for an empty path, so nothing is deleted then.
                if (File.Exists(tempFontFile))
                {
                    // Delete the temp file created
                    File.Delete(tempFontFile);
                }
            }

            return null;
        }
    }
}
