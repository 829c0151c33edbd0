/*
 * Input model for changing Let's Encrypt settings. Each optional parameter the caller leaves unset
 * keeps the value already stored on the model, so one field can change without resending the
 * others.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.LetsEncryptSettingsProc
{
    public class SetLetsEncryptSettingsProcModel : BaseInputModel<LetsEncryptSettings>
    {
        [Parameter(Mandatory = false), ValidateRange, RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = false)]
        public bool? TermsAccepted { get; set; }

        [Parameter(Mandatory = false)]
        public string[] ExpirationEmails { get; set; }

        /// <summary>
        /// ValidateRange limits this to 0 through 60 days.
        /// </summary>
        [Parameter(Mandatory = false), ValidateRange(0, 60)]
        public uint? AutoRenewCertBeforeExpirationDays { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Replicate { get; set; }

        public override bool UpdateObject(LetsEncryptSettings model)
        {
            if (model == null)
                return false;

            // GetValueOrDefault with the current value as fallback turns a null parameter into a
            // no-op: TermsAccepted null keeps model.TermsAccepted, and true overwrites it.
            model.TermsAccepted = TermsAccepted.GetValueOrDefault(model.TermsAccepted);
            // A null array leaves the stored emails untouched, while an empty array replaces them
            // with an empty list.
            if(ExpirationEmails != null)
            {
                model.ExpirationEmails = ExpirationEmails.ToList();
            }
            model.AutoRenewCertBeforeExpirationDays = AutoRenewCertBeforeExpirationDays.GetValueOrDefault(model.AutoRenewCertBeforeExpirationDays);
            model.Replicate = Replicate.GetValueOrDefault(model.Replicate);

            return true;
        }
    }
}
