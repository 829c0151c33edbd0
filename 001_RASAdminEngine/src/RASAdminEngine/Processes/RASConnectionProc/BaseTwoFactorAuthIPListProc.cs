/*
 * Shared base for commands that edit the client IP exclusion list of a second-level authentication
 * settings object. The input model carries the IP text, its version and an optional site.
 * BeginProcess fills in a missing site from the session, loads that site's settings into the
 * model's authSettings field, lets the model's UpdateObject change them and then writes them back
 * with SetGenObjSettings. Subclasses supply the real edit by overriding UpdateObject, which
 * changes nothing here, and use SplitIPs to turn "start-end" text into From and To. If updating or
 * saving throws, the loaded settings are passed to UnlockTable before the error is rethrown.
 */
using System;

namespace RASAdminEngine.Processes.RASConnectionProc
{
    using Core;
    using Core.Attributes;
    using Core.Exceptions;
    using Core.OutputModels;
    using Core.Process;
    using Parameter = System.Management.Automation.ParameterAttribute;

    public class BaseTwoFactorAuthIPListProcModel<TSetting> :
        BaseInputModel<TSetting> where TSetting : RASBaseGenericObj
    {
        [ValidateLength(0, 255)]
        [Parameter(Mandatory = true)]
        public string IP { get; set; }

        [Parameter(Mandatory = true)]
        public IPVersion IPType { get; set; }

        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; } = 0;

        /// <summary>
        /// BeginProcess sets this to the settings loaded for the site, replacing any value a
        /// subclass constructor put here.
        /// </summary>
        internal TSetting authSettings;

        internal string From { get; set; }

        internal string To { get; set; }

        public override bool UpdateObject(TSetting model)
        {
            return true;
        }

        internal string[] SplitIPs(string range)
        {
            string[] IPRange = IP.Split('-');
            if (IPRange.Length < 1 || IPRange.Length > 2)
                throw new RASOperationException("Invalid IP format.", RASErrorCategory.InvalidArgument);

            return IPRange;
        }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /// <summary>
        /// Validate input process parameters
        /// </summary>
        public override bool Validate()
        {
            if (string.IsNullOrEmpty(IP))
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class BaseTwoFactorAuthIPListProc<TInputModel, TSetting> :
        BaseProcess<TInputModel>
        where TInputModel : BaseTwoFactorAuthIPListProcModel<TSetting> where TSetting : RASBaseGenericObj
    {
        internal GenericProcessHelper GenericProcessHelper;

        public BaseTwoFactorAuthIPListProc(Context context)
            : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // A SiteId of 0 means none was given, so the command works on the current site.
            if (InputModel.SiteId == 0) InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            InputModel.authSettings = (TSetting)GenericProcessHelper.GetGenObjSettings(typeof(TSetting), InputModel.SiteId, true);
            if (InputModel.authSettings == null)
            {
                throw new RASOperationException("RAS Second Level Authentication settings not found", RASErrorCategory.ObjectNotFound);
            }

            try
            {
                // Any failure here, including a subclass refusing the change, is wrapped below as
                // InvalidOperation with the original as the inner exception.
                InputModel.UpdateObject(InputModel.authSettings);
                GenericProcessHelper.SetGenObjSettings(InputModel.authSettings, InputModel.SiteId);
                CurrentSession.Log("[Connection Setting] Second Level Authentication Client IP exclusion list updated.", LogLevel.Verbose);
            }
            catch (Exception ex)
            {
                GenericProcessHelper.UnlockTable(InputModel.authSettings);
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, ex);
            }

            return null;
        }
    }
}
