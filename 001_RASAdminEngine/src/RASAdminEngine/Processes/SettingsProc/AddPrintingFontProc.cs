/*
 * Adds a font file to the auto-install font list of a site's printing settings. BeginProcess
 * resolves the site and gets the locked PrintingSettings object, or fills a fresh default one. It
 * then copies the font into a temp staging folder, uploads it through the session, and lets
 * AddPrintingFontProcModel.UpdateObject append the file name before
 * ListsProcessHelper.UpdateDefaultListObject stores the object. The model's FontFileName is shared
 * state: BeginProcess must set it before UpdateObject runs, or nothing is added. On failure the
 * settings object is unlocked, and the finally block deletes the temp copy if it exists.
 */
using System;
using System.IO;
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;


namespace RASAdminEngine.Processes.SettingsProc
{
    public class AddPrintingFontProcModel : BaseInputModel<PrintingSettings>
    {
        /// <summary>
        /// 0 means "current site"; BeginProcess swaps it for the session's current site id before
        /// any lookup.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
        /// <summary>
        /// Not a parameter: holds the bare file name set by BeginProcess after the copy, and stays
        /// null until then, which makes UpdateObject skip the add.
        /// </summary>
        internal string FontFileName = null;

        [Parameter(Mandatory = true)]
        [ValidateLength(0, 255)]
        [FilePath(".fon", ".ttf", ".otf")]
        public string FontFilePath { get; set; }

        /// <summary>
        /// When present, UpdateObject also records the uploaded file name in ExcludedFontsArray.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(SwitchParameterConverter))]
        [Parameter(Mandatory = false)]
        public SwitchParameter ExcludeFont { get; set; }


        public override bool UpdateObject(PrintingSettings model)
        {
            if (model == null)
                return false;

            // The Contains checks keep both lists free of duplicates, so adding "MyFont.ttf" twice
            // leaves one entry; List.Contains is case-sensitive here, unlike the case-insensitive
            // removal in RemovePrintingFontProcModel.
            if (!string.IsNullOrEmpty(FontFileName) && !model.AutoInstallFonts.Contains(FontFileName))
            {
                model.AutoInstallFonts.Add(FontFileName);
            }

            if (ExcludeFont && !model.ExcludedFontsArray.Contains(FontFileName))
            {
                model.ExcludedFontsArray.Add(FontFileName);
            }

            return true;
        }

        public override bool ValidateInputModel()
        {
            // Checked before base validation so a missing file fails with ObjectNotFound and
            // carries the path in the message.
            if (!File.Exists(FontFilePath))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_FONT_FILE_DOES_NOT_EXIST, FontFilePath);

            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Add", "PrintingFont", typeof(AddPrintingFontProc), typeof(AddPrintingFontProcModel), APIVersion.v5)]
    public class AddPrintingFontProc : BaseProcess<AddPrintingFontProcModel>
    {
        readonly ListsProcessHelper ListsProcessHelper;

        public AddPrintingFontProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Starts empty so the finally block can test it even if the copy never ran;
            // File.Exists("") is false, so nothing is deleted then.
            string sTempFile = "";

            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            PrintingSettings settingsObj = new PrintingSettings();

            // Lookup key is the settings type's unique identifier plus the site; the fresh object
            // on the line above only supplies that identifier.
            settingsObj = (PrintingSettings)CurrentSession.GetLockedBaseGenericObj(InputModel.GetAPLock(), settingsObj.GetUniqueObjectIdentifier(), InputModel.SiteId);

            if (settingsObj == null)  // If we didn't receive this object
            {
                // Get a new object
                settingsObj = new PrintingSettings();
                // Fills the new object in place for the resolved site with the model's APLock.
                ListsProcessHelper.GetDefaultListObject(settingsObj, InputModel.SiteId, InputModel.APLock, false);
            }
            
            // The inner catches unlock the settings object on failure, and the outer finally
            // removes the temp copy on both success and failure.
            try
            {
                try
                {
                    string sErrorString = "";
                    // The staging folder sits under the current user's temp path and is created on
                    // first use.
                    string sTempFolder = System.IO.Path.GetTempPath() + "Contoso";
                    if (!Directory.Exists(sTempFolder))
                    {
                        Directory.CreateDirectory(sTempFolder);
                    }

                    // E.g. "D:\fonts\MyFont.ttf" becomes "<temp>\<staging folder>\MyFont.ttf";
                    // overwrite is true, so a leftover copy from an earlier run is replaced
                    // instead of throwing.
                    sTempFile = sTempFolder + @"\" + System.IO.Path.GetFileName(InputModel.FontFilePath);
                    File.Copy(InputModel.FontFilePath, sTempFile, true);
                    // Same bare name as the source file, e.g. "MyFont.ttf"; this name is what
                    // UpdateObject adds and what the upload uses.
                    InputModel.FontFileName = System.IO.Path.GetFileName(sTempFile);

                    string sSourceDirectory = System.IO.Path.GetDirectoryName(sTempFile);
                    string sUploadRemoteDirectory = "%2XCommAppData%" + @"\" + "Fonts" + @"\";
                    // The upload takes the file name, local source directory and remote directory
                    // separately; failure detail comes back through sErrorString.
                    uint nResult = CurrentSession.UploadFontFiles(InputModel.FontFileName, sSourceDirectory, sUploadRemoteDirectory, ref sErrorString);
                    if (!CurrentSession.IsSuccess(nResult))
                    {
                        // A non-success result code is reused as the ErrorCode, with the helper's
                        // error text attached.
                        throw new RASOperationExceptionWithParams((ErrorCode)nResult, ResourceName.IDS_FAILED_TO_UPLOAD_AUTO_INSTALL_FONT_FILE, sErrorString);
                    }

                    // Update tSettings
                    InputModel.UpdateObject(settingsObj);

                    // Stores the changed object under the model's APLock for the same site.
                    ListsProcessHelper.UpdateDefaultListObject(InputModel, settingsObj, InputModel.SiteId, InputModel.APLock);

                    CurrentSession.Log("RAS Universal Printing Auto Install Fonts Settings updated.", LogLevel.Verbose);
                }
                catch (RASException)
                {
                    // The RAS exception is rethrown unchanged after the unlock, so callers see the
                    // upload or update error as raised.
                    ListsProcessHelper.UnlockDefaultListObject(settingsObj);
                    throw;
                }
                catch (Exception exc)
                {
                    // Any other exception is wrapped as InvalidOperation with the original as
                    // inner exception, after the same unlock.
                    ListsProcessHelper.UnlockDefaultListObject(settingsObj);
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_ERROR_OCCURRED, exc);
                }
            }
            finally
            {
                if (File.Exists(sTempFile))
                    File.Delete(sTempFile);
            }
            // Nothing is returned on success; the result is only the stored settings change.
            return null;
        }
    } 
}
