/*
 * Runs an action on one existing tenant, chosen by name or id: it either generates the tenant's
 * join hash or emails an invitation carrying that hash. The model checks that an invitation has
 * recipients and a usable body. Its UpdateObject writes a newly generated hash onto the tenant.
 * The process first loads the tenant through the base Get process, then branches on Command. An
 * invitation needs a tenant that already holds a stored hash, so GenerateHash has to have run on
 * that tenant first.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Tenant;
using System.Management.Automation;

namespace RASAdminEngine.Processes.TenantProc
{
    public class InvokeTenantProcModel : ListObjInputModel<Tenant>
    {
        /// <summary>
        /// ValidateInputModel requires this placeholder text in any custom email body.
        /// </summary>
        private const string INVITATION_HASH = "%INVITATIONHASH%";
        private const string TENANT_BROKER = "%TENANTBROKER%";

        [Parameter(Mandatory = true, ParameterSetName = "Name", Position = 0)]
        [ValidateNotNullOrEmpty]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        [Parameter(Mandatory = true, ParameterSetName = "Id", Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [Parameter(Mandatory = true)]
        [ValidateNotNull]
        [RASOptions(ObjectSelector = true)]
        public TenantCommand Command { get; set; }


        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [ValidateEmails]
        public string EmailRecipients { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [ValidateNotNullOrEmpty]
        public string EmailBody { get; set; }

        /// <summary>
        /// Carries the hash produced in BeginProcess. It stays null until GenerateHash fills it,
        /// and UpdateObject reads it from there.
        /// </summary>
        internal string m_HashKey { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        /// <summary>
        /// Only SendInvitation is checked here. Recipients are required, and a body, if given, must
        /// contain the hash placeholder. An empty or missing body passes. Every command then goes
        /// through the base validation.
        /// </summary>
        public override bool ValidateInputModel()
        {
            // If command is send invitation, make sure we provide the hash 
            if (Command == TenantCommand.SendInvitation)
            {
                if (string.IsNullOrEmpty(EmailRecipients))
                    throw new Core.Exceptions.RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
                        Core.ResourceName.IDS_INVALID_EMAIL);

                // Should contain the hash
                if (!string.IsNullOrEmpty(EmailBody))
                    if (!EmailBody.Contains(INVITATION_HASH))
                        throw new Core.Exceptions.RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
                            Core.ResourceName.IDS_INVITATIONHASH_NOT_FOUND);
            }
            return base.ValidateInputModel();
        }

        public override bool UpdateObject(Tenant model)
        {
            if (model == null)
                return false;
            // The hash is written only for GenerateHash, and only once m_HashKey has been filled.
            // For any other command the tenant is left as it was and true is still returned.
            if (Command == TenantCommand.GenerateHash && !string.IsNullOrEmpty(m_HashKey))
                model.HashKey = m_HashKey;

            return true;
        }
    }

    [SignalRCommand("Invoke", "Tenant", typeof(InvokeTenantProc), typeof(InvokeTenantProcModel), APIVersion.v5)]
    public class InvokeTenantProc : GetListObjProc<InvokeTenantProcModel, Tenant>
    {
        #region ctor
        public InvokeTenantProc(Core.Context context)
            : base(context, Core.RASObject.Tenants)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }
        #endregion
        #region Fields
        private readonly GenericProcessHelper GenericProcessHelper;
        #endregion

        protected override object BeginProcess()
        {
            // The base Get process resolves the tenant from the Name or Id selector, and its
            // result is cast to a single Tenant.
            var resultTenant = (Tenant)base.BeginProcess();

            switch (InputModel.Command)
            {
                case TenantCommand.GenerateHash:
                    // Create the joinhash and return it
                    ListsProcessHelper.GenerateHash(JoinHashType.Tenant, out string tenantHash);
                    // An empty hash from the helper aborts the command before anything is stored.
                    if (string.IsNullOrEmpty(tenantHash))
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, Core.ResourceName.IDS_INVALID_HASH);
                    // UpdateObject copies m_HashKey onto the tenant, so it is filled before the
                    // input model is passed to the update below.
                    InputModel.m_HashKey = tenantHash;
                    // Store the tenant hash in the database
                    ListsProcessHelper.UpdateRASObjByID(InputModel, m_TableId, resultTenant.Id, 0);
                    // The plain hash string is returned to the caller as the command result.
                    return tenantHash;
                case TenantCommand.SendInvitation:
                    // A tenant with no stored hash fails here, and a missing tenant fails the same
                    // way.
                    if (resultTenant == null || string.IsNullOrEmpty(resultTenant.HashKey))
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
                        Core.ResourceName.IDS_MISSING_HASH);

                    // Retrieve the farm values ( from the API settings )
                    var rasSettings = (Core.OutputModels.RASFarmSettings)GenericProcessHelper.GetGenObjSettings(typeof(Core.OutputModels.RASFarmSettings), 0, InputModel.APLock, false);
                    // The broker name put into the email is the farm settings' Name. If the
                    // settings come back null, a null broker name is passed on.
                    var tenantBroker = rasSettings?.Name;
                    // The caller's logon type is passed along with the email request.
                    var logontype = GetContext().LogonType;
                    ListsProcessHelper.SendTenantInvitationEmail(InputModel.EmailRecipients, tenantBroker, resultTenant.HashKey, InputModel.EmailBody, logontype);
                    return null;
            }
            // A command that is neither GenerateHash nor SendInvitation returns null after the
            // tenant lookup.
            return null;
        }
    }
}
