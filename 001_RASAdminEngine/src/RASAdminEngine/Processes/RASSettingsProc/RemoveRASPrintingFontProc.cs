/*
 * Removes one font name from the auto-install font list in a site's Universal Printing settings.
 * BeginProcess resolves the site, reads that site's RASPrintingSettings and passes them to the
 * model's UpdateObject, which removes the name. It then writes the settings back. If the update or
 * the save throws, BeginProcess calls UnlockTable on the settings and rethrows the error wrapped
 * as InvalidOperation.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RASSettingsProc
{
    public class RemoveRASPrintingFontProcModel : BaseInputModel<RASPrintingSettings>
    {
        [Parameter(Mandatory = true)]
        [ValidateLength(0, 255)]
        public string FontName { get; set; }
        /// <summary>
        /// A SiteId of 0 means the caller gave none: ValidateRange rejects an explicit 0, so 0 only
        /// comes from this default, and BeginProcess replaces it with the session's current site.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, uint.MaxValue)]
        [HiddenInREST]
        public uint SiteId { get; set; } = 0;

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(RASPrintingSettings model)
        {
            // RemoveAll compares ignoring case and drops every match, so "Arial" also removes
            // "ARIAL" and any duplicates. It returns how many it removed, and a count of 0 is
            // reported as ObjectNotFound.
            if (model.AutoInstallFonts.RemoveAll(x => x.Equals(this.FontName, StringComparison.OrdinalIgnoreCase)) == 0)
            {
                throw new RASOperationException($"Auto install font '{this.FontName}' was not found", RASErrorCategory.ObjectNotFound);
            }
            return true;
        }

        /// <summary>
        /// Beyond the parameter attributes, no extra checks are made on FontName.
        /// </summary>
        public override bool Validate()
        {

            return true;
        }
    }

    public class RemoveRASPrintingFontProc : BaseProcess<RemoveRASPrintingFontProcModel>
    {
        GenericProcessHelper GenericProcessHelper;

        public RemoveRASPrintingFontProc(Context context) : base(context)
        {
            this.GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            RASPrintingSettings printingSettings = (RASPrintingSettings)GenericProcessHelper.GetGenObjSettings(typeof(RASPrintingSettings),
                InputModel.SiteId, true);
            // This check runs before the try block, so a missing settings object throws without
            // calling UnlockTable.
            if (printingSettings == null)
                throw new RASOperationException("RAS Universal Printing settings not found", RASErrorCategory.ObjectNotFound);

            try
            {
                // A not-found font thrown here is caught below and rewrapped as InvalidOperation;
                // the ObjectNotFound exception is kept only as the inner exception.
                InputModel.UpdateObject(printingSettings);

                GenericProcessHelper.SetGenObjSettings(printingSettings, InputModel.SiteId);
                CurrentSession.Log("RAS Universal Printing Auto Install Fonts Settings updated.", LogLevel.Verbose);
            }
            catch (Exception ex)
            {
                // UnlockTable runs before the rethrow, and SetGenObjSettings has not completed, so
                // the modified list is not saved.
                GenericProcessHelper.UnlockTable(printingSettings);
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, ex);
            }

            return null;
        }
    }
}
