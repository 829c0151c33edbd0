/*
 * Regenerates a site's tenant broker secret key and returns the new plain key. The process loads
 * the stored settings, generates a secret hash, encrypts it with the session and writes the
 * encrypted value back. The model carries that encrypted value in m_encSecretKey. Its UpdateObject
 * puts the value on the settings object before passing the object to the base UpdateObject.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Tenant;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.TenantSettingsProc
{
    public class InvokeTenantBrokerSettingsProcModel : BaseInputModel<TenantBrokerSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateNotNull]
        [RASOptions(ObjectSelector = true)]
        public TenantBrokerSettingsCommand Command { get; set; }
        /// <summary>
        /// UpdateObject copies this onto the model without any check, so it has to be assigned
        /// before the update is issued.
        /// </summary>
        internal string m_encSecretKey { get; set; }
        public override bool UpdateObject(RASAdminEngine.Core.OutputModels.Tenant.TenantBrokerSettings model)
        {
            if (model == null)
                return false;
            model.encSecretKey = m_encSecretKey;
            return base.UpdateObject(model);
        }

    }
    [SignalRCommand("Invoke", "TenantBrokerSettings", typeof(InvokeTenantBrokerSettingsProc), typeof(InvokeTenantBrokerSettingsProcModel), APIVersion.v5)]
    public class InvokeTenantBrokerSettingsProc : BaseProcess<InvokeTenantBrokerSettingsProcModel>
    {
        #region Constructors
        public InvokeTenantBrokerSettingsProc(Core.Context context)
            : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }
        #endregion
        #region Fields
        private readonly ListsProcessHelper ListsProcessHelper;
        #endregion

        protected override object BeginProcess()
        {
            var settings = new TenantBrokerSettings();
            ListsProcessHelper.GetDefaultListObject(settings, InputModel.SiteId, InputModel.APLock, false);

            switch ((InputModel).Command)
            {
                // Any command other than GenerateHash stops after loading the settings and returns
                // null.
                default:
                    return null;

                case TenantBrokerSettingsCommand.GenerateHash:
                    ListsProcessHelper.GenerateHash(JoinHashType.Secret, out string secretHash);
                    // An empty generated hash aborts the command before anything is encrypted or
                    // saved.
                    if (string.IsNullOrEmpty(secretHash))
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, Core.ResourceName.IDS_INVALID_HASH);

                    // cryptoID starts at zero and is passed by reference to the encryption call.
                    // Its value afterwards is not used.
                    uint cryptoID = 0;
                    // Both the loaded settings and the model get the encrypted key. The plain hash
                    // is only returned to the caller.
                    settings.encSecretKey = InputModel.m_encSecretKey = Core.Cryptography.EncryptRawString(CurrentSession, secretHash, ref cryptoID, true);
                    ListsProcessHelper.UpdateDefaultListObject(InputModel, settings, InputModel.SiteId, InputModel.APLock);
                    return secretHash;
            }
        }
    }
}
