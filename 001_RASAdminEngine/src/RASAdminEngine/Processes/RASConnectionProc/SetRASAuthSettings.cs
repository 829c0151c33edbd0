/*
 * Applies a partial update to one site's RAS authentication settings. SetRASAuthSettingsProc
 * fetches the site's RASAuthSettings, lets the model's UpdateObject copy supplied values and
 * enforce the domain rule, and saves the result. On any failure it calls UnlockTable on the
 * fetched object and rethrows a wrapped RASOperationException.
 */
using System;
using Parameter = System.Management.Automation.ParameterAttribute;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.RASConnectionProc
{
    public class SetRASAuthSettingsProcModel : BaseInputModel<RASAuthSettings>
    {

        [Parameter(Mandatory = false, Position = 0)]
        public AuthenticationType? AuthType { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllTrustedDomains { get; set; } 

        /// <summary>
        /// Zero is the unset default, and BeginProcess replaces it with the session's current site.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public UInt32 SiteId { get; set; }

        /// <summary>
        /// Must be 1 to 64 characters. UpdateObject skips empty strings, so this parameter can set
        /// a domain but never clear one.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty(),ValidateLength(1,64)]
        public string Domain { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseClientDomain { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ForceNetBIOSCreds { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReplicateSettings { get; set; } 
        

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /// <summary>
        /// The domain rule is checked on the merged values, after all supplied fields are copied.
        /// Example: with AllTrustedDomains=true and an empty Domain stored, passing
        /// AllTrustedDomains=false alone throws, while also passing Domain succeeds.
        /// </summary>
        public override bool UpdateObject(RASAuthSettings model)
        {
            if (AllTrustedDomains.HasValue)
                model.AllTrustedDomains = AllTrustedDomains.Value;
            if (UseClientDomain.HasValue)
                model.UseClientDomain = UseClientDomain.Value;
            if (ForceNetBIOSCreds.HasValue)
                model.ForceNetBIOSCreds = ForceNetBIOSCreds.Value;

            if (ReplicateSettings.HasValue)
                model.ReplicateSettings = ReplicateSettings.Value;

            if (AuthType.HasValue)
                model.AuthType = AuthType.Value;

            if (!string.IsNullOrEmpty(Domain))
                model.Domain = Domain;

            if (!model.AllTrustedDomains && string.IsNullOrEmpty(model.Domain))
                throw new RASOperationException("Domain string is required when not using all trusted domains.", RASErrorCategory.InvalidOperation);

            return true;
        }

        /// <summary>
        /// Throws when none of these parameters is given. SiteId is not counted.
        /// </summary>
        public override bool Validate()
        {
            if (!AuthType.HasValue
                && !AllTrustedDomains.HasValue && string.IsNullOrEmpty(Domain)
                && !UseClientDomain.HasValue
                && !ForceNetBIOSCreds.HasValue
                && !ReplicateSettings.HasValue)
            {
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            }
            return true;
        }
    }

    public class SetRASAuthSettingsProc : BaseProcess<SetRASAuthSettingsProcModel>
    {
        GenericProcessHelper GenericProcessHelper;
        public SetRASAuthSettingsProc(Context context)
            : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            RASAuthSettings authSettings = (RASAuthSettings)GenericProcessHelper.GetGenObjSettings(typeof(RASAuthSettings), InputModel.SiteId, true);
            // This throws before the try block, so no UnlockTable call is made when the settings
            // are missing.
            if (authSettings == null)
                throw new RASOperationException("RAS Authentication settings not found", RASErrorCategory.ObjectNotFound);

            // A failure here calls UnlockTable before rethrowing. A RASOperationException keeps
            // its category, and anything else becomes InvalidOperation with the original as the
            // inner exception.
            try
            {
                InputModel.UpdateObject(authSettings);

                GenericProcessHelper.SetGenObjSettings(authSettings, InputModel.SiteId);

                CurrentSession.Log("[Connection Setting] Authentication settings updated", LogLevel.Verbose);
            }
            catch (RASOperationException ex)
            {
                GenericProcessHelper.UnlockTable(authSettings);
                throw new RASOperationException("Error occured", ex.ErrorCategory, ex);
            }
            catch (Exception ex)
            {
                GenericProcessHelper.UnlockTable(authSettings);
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, ex);
            }

            return null;
        }
    }

}
