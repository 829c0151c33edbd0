/*
 * Updates a site's tenant broker settings from the given parameters and makes a new secret key
 * when the broker address or the override-address flag changes. The process loads the stored
 * settings and compares the input with them to decide whether to rotate the key. It then applies
 * the model through UpdateDefaultListObject. The model's UpdateObject keeps stored values for
 * omitted inputs. It copies a new encrypted key only when the process has placed one in
 * m_encSecretKey.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Tenant;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.TenantSettingsProc
{
    public class SetTenantBrokerSettingsProcModel : BaseInputModel<TenantBrokerSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateIPV4]
        public string BrokerAddress { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public bool? HideBillingInfo { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public bool? OverrideAddress { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public string TenantDomain { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public bool? AllowRegistrationWithSecretKey { get; set; }
        /// <summary>
        /// Empty unless BeginProcess rotated the key; UpdateObject uses it only when it is
        /// non-empty.
        /// </summary>
        internal string m_encSecretKey { get; set; }

        public override bool UpdateObject(Core.OutputModels.Tenant.TenantBrokerSettings model)
        {
            if (model == null)
                return false;

            if (!string.IsNullOrEmpty(BrokerAddress))
                model.BrokerAddress = BrokerAddress;
            // GetValueOrDefault with the current value means an omitted flag keeps its stored
            // setting. For example, HideBillingInfo left null with a stored true stays true;
            // OverrideAddress and AllowRegistrationWithSecretKey behave the same way.
            model.HideBillingInfo = HideBillingInfo.GetValueOrDefault(model.HideBillingInfo);
            model.OverrideAddress = OverrideAddress.GetValueOrDefault(model.OverrideAddress);

            if (!string.IsNullOrEmpty(TenantDomain))
                model.TenantDomain = TenantDomain;

            model.AllowRegistrationWithSecretKey = AllowRegistrationWithSecretKey.GetValueOrDefault(model.AllowRegistrationWithSecretKey);

            // An empty m_encSecretKey means no rotation took place, so the stored key is left as
            // it is.
            if (!string.IsNullOrEmpty(m_encSecretKey))
                model.encSecretKey = m_encSecretKey;

            return true;
        }
    }
    [SignalRCommand("Set", "TenantBrokerSettings", typeof(SetTenantBrokerSettingsProc), typeof(SetTenantBrokerSettingsProcModel), APIVersion.v5)]
    public class SetTenantBrokerSettingsProc : BaseProcess<SetTenantBrokerSettingsProcModel>
    {
        #region Constructors
        public SetTenantBrokerSettingsProc(Core.Context context)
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

            // Update the secure key only if:
            // the override address flag is given and differs from the stored one
            // OR
            // the broker address  is different
            if ((InputModel.OverrideAddress.HasValue && InputModel.OverrideAddress != settings.OverrideAddress) || (InputModel.BrokerAddress != null && settings.BrokerAddress != InputModel.BrokerAddress))
            {
                ListsProcessHelper.GenerateHash(JoinHashType.Secret, out string secretHash);
                if (string.IsNullOrEmpty(secretHash))
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, Core.ResourceName.IDS_INVALID_HASH);

                // cryptoID is passed by reference to the encryption call and is not read
                // afterwards.
                uint cryptoID = 0;
                // The encrypted key goes on both the loaded settings and the model, and
                // UpdateObject then copies it because it is non-empty.
                settings.encSecretKey = InputModel.m_encSecretKey = Core.Cryptography.EncryptRawString(CurrentSession, secretHash, ref cryptoID, true);
            }
            // Runs whether or not the key was rotated, so other parameter changes are saved either
            // way. The command returns null.
            ListsProcessHelper.UpdateDefaultListObject(InputModel, settings, InputModel.SiteId, InputModel.APLock);
            return null;
        }
    }
}
