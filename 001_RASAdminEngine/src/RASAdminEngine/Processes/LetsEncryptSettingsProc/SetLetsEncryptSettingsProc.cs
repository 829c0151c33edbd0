/*
 * Updates a site's Let's Encrypt settings. After resolving site 0 to the current site, it stops
 * with an error when the terms are not accepted and the site already holds a Let's Encrypt
 * certificate. Otherwise it updates the settings through the list helper.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Generic;

namespace RASAdminEngine.Processes.LetsEncryptSettingsProc
{
    [SignalRCommand("Set", "LetsEncryptSettings", typeof(SetLetsEncryptSettingsProc), typeof(SetLetsEncryptSettingsProcModel), APIVersion.v5)]
    public class SetLetsEncryptSettingsProc : BaseProcess<SetLetsEncryptSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;
        private readonly CertificateProcessHelper certificateProcessHelper;

        public SetLetsEncryptSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
            certificateProcessHelper = new CertificateProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            if (InputModel.TermsAccepted == false)
            {
                // Fetches every certificate of the site and casts each one to Certificate.
                List<Certificate> mySiteCertQueriedObjListIDs = certificateProcessHelper.GetListOfCertObj(InputModel.SiteId).ConvertAll(x => (Certificate)x);
                // Counts the certificates of the LetsEncrypt type; any count above zero raises an
                // invalid-argument error.
                if (mySiteCertQueriedObjListIDs.FindAll(x => x.Type == CertificateType.LetsEncrypt).Count > 0)
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_LE_CERT_EXISTS);
            }

            LetsEncryptSettings LetsEncryptSettings = new LetsEncryptSettings();
            // This is reached only when the check passed or the terms were accepted. No result is
            // returned.
            this.ListsProcessHelper.UpdateDefaultListObject(InputModel, LetsEncryptSettings, InputModel.SiteId, InputModel.APLock);
            return null;
        }
    }
}
