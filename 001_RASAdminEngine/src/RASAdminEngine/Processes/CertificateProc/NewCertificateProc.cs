/*
 * Creates a certificate in one of five ways, chosen by the parameter set name. The options are:
 * import a certificate with a private key file, import a PFX with a password, generate a
 * self-signed certificate, generate a request, or generate a Let's Encrypt certificate. Each
 * branch forwards model fields to a different CertificateProcessHelper method and returns the
 * created Certificate. The Let's Encrypt branch first runs GetLetsEncryptSettingsProc for the same
 * site and fails unless the terms are accepted. Parameter set names are written here as string
 * literals.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.CertificateProc
{
    [SignalRCommand("New", "Certificate", typeof(NewCertificateProc), typeof(NewCertificateProcModel), APIVersion.v5)]
    public class NewCertificateProc : BaseProcess<NewCertificateProcModel>
    {
        private readonly CertificateProcessHelper CertificateProcessHelper;

        public NewCertificateProc(Context context) : base(context)
        {
            CertificateProcessHelper = new CertificateProcessHelper(CurrentSession);
        }
        protected override object BeginProcess()
        {
            Certificate newCert;
            // The literal names must match the parameter set names declared on
            // NewCertificateProcModel; any mismatch falls through to the default branch.
            switch (InputModel.ParameterSetName)
            {
                case "ImportCert":
                    // Usage and, in the generating branches, KeySize are cast to uint before being
                    // passed to the helper.
                    newCert = CertificateProcessHelper.ImportCertificate(InputModel.Name, InputModel.SiteId, InputModel.Description,
                        InputModel.PrivateKeyFile, InputModel.CertificateFile, (uint)InputModel.Usage, InputModel.Enabled);
                    break;
                case "ImportPfx":
                    newCert = CertificateProcessHelper.ImportPfx(InputModel.Name, InputModel.SiteId, InputModel.Description,
                        InputModel.PfxFile, InputModel.PfxPassword, (uint)InputModel.Usage, InputModel.Enabled);
                    break;
                case "GenerateSelfSigned":
                    // Only the self-signed branch passes ExpireInMonths.
                    newCert = CertificateProcessHelper.GenerateSelfSignedCert(InputModel.Name, InputModel.SiteId,InputModel.Description, (uint)InputModel.Usage, InputModel.Enabled, (uint)InputModel.KeySize,
                        InputModel.CountryCode, InputModel.ExpireInMonths, InputModel.FullStateOrProvince, InputModel.City,
                        InputModel.Organisation, InputModel.OrganisationUnit, InputModel.Email, InputModel.CommonName, InputModel.AlternateNames);
                    break;
                case "GenerateRequest":
                    // The request branch also passes RequestFile as its last argument and omits
                    // ExpireInMonths.
                    newCert = CertificateProcessHelper.GenerateRequestCert(InputModel.Name, InputModel.SiteId, InputModel.Description, (uint)InputModel.Usage, InputModel.Enabled, (uint)InputModel.KeySize,
                        InputModel.CountryCode, InputModel.FullStateOrProvince, InputModel.City,
                        InputModel.Organisation, InputModel.OrganisationUnit, InputModel.Email, InputModel.CommonName, InputModel.AlternateNames, InputModel.RequestFile);
                    break;
                case "LetsEncrypt":
                    // Runs before generation, so no certificate is generated when the terms have
                    // not been accepted.
                    CheckLEEula();
                    newCert = CertificateProcessHelper.GenerateLetsEncryptCert(InputModel.Name, InputModel.SiteId, InputModel.Description, (uint)InputModel.Usage, InputModel.Enabled, (uint)InputModel.KeySize,
                        InputModel.CountryCode, InputModel.FullStateOrProvince, InputModel.City,
                        InputModel.Organisation, InputModel.OrganisationUnit, InputModel.Email, InputModel.CommonName, InputModel.AlternateNames);
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            return newCert;
        }

        /// <summary>
        /// Runs the Get settings process in-process. SiteId is copied from this model so the check
        /// applies to the same site as the new certificate.
        /// </summary>
        private void CheckLEEula()
        {
            var getProcModel = new RASAdminEngine.Processes.LetsEncryptSettingsProc.GetLetsEncryptSettingsProcModel
            {
                SiteId = InputModel.SiteId
            };
            var getProc = new RASAdminEngine.Processes.LetsEncryptSettingsProc.GetLetsEncryptSettingsProc(GetContext());
            // The cast assumes that the get process returns a LetsEncryptSettings object for this
            // model.
            var letsEncryptSettings = (LetsEncryptSettings)getProc.BeginProcess((IInputModel)getProcModel);
            // Aborts the whole New command with the EULA error when the terms have not been
            // accepted.
            if (!letsEncryptSettings.TermsAccepted)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_EULA_MUST_BE_ENABLED);
        }
    }
}
