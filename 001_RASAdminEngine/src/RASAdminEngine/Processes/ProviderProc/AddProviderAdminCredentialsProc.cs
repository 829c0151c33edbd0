/*
 * Adds one administrator credential to a provider's credential list. The model picks the provider
 * either by name, with an optional site, or by Id. It builds a credential from the Enabled,
 * Username and Password inputs and appends it to the list that matches the provider's type. A
 * username already in that list is rejected. The command class ties the model to the generic
 * list-object set process for providers, which loads the provider and then calls UpdateObject on
 * it.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Provider;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ProviderProc
{
    /// <summary>
    /// Input for the add-credential command: the "Name" parameter set takes a mandatory Name and an
    /// optional SiteId, the "Id" set a mandatory Id, and the credential fields are valid in both
    /// sets.
    /// </summary>
    public class AddProviderAdminCredentialsProcModel : ListObjInputModel<Provider>
    {
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Name")]
        [ValidateNotNullOrEmpty]
        [RASOptions(ObjectSelector = true)]
        public new string Name
        {
            get => m_Name;
            set => m_Name = value;
        }

        [Parameter(Mandatory = false, Position = 1, ParameterSetName = "Name")]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId
        {
            get => m_SiteId;
            set => m_SiteId = value;
        }

        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Id")]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id
        {
            get => m_Id;
            set => m_Id = value;
        }

        [Parameter(Mandatory = false)]
        public bool Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Username { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Password { get; set; }

        /// <summary>
        /// Returns false for a null provider; otherwise appends the new credential and then returns
        /// whatever the base update returns, so the base step runs only after the list has changed.
        /// </summary>
        public override bool UpdateObject(Provider model)
        {
            if (model == null)
                return false;

            // The credential is built from the raw inputs, so any field the caller omits keeps its
            // default, such as false for Enabled or null for the strings.
            var newCredential = new AdminCredential()
            {
                Enabled = Enabled,
                Username = Username,
                Password = Password
            };

            // Check if type is AVD
            if (model.Type == ProviderMajorType.AVD)
                UpdateCredentials(((AVDProvider)model).VDIAzureCloudInfo.AdminCredentials, newCredential);
            else
                UpdateCredentials(((ProviderVDIPushCredentials)model).AdminCredentials, newCredential);

            return base.UpdateObject(model);
        }

        /// <summary>
        /// Adds newCredential to the list passed in, which is the provider's own list, so the
        /// change lands directly on the model.
        /// </summary>
        private void UpdateCredentials(List<AdminCredential> adminCredentials, AdminCredential newCredential)
        {
            // The lookup lowercases both sides, so "Admin" and "admin" count as the same user and
            // the second one is refused.
            var credential = adminCredentials.Where(x => x.Username.ToLower() == newCredential.Username.ToLower()).FirstOrDefault();
            if (credential != null)
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_ENTRY_ALREADY_IN_LIST);

            adminCredentials.Add(newCredential);
        }
    }

    [SignalRCommand("Add", "ProviderAdminCredentials", typeof(AddProviderAdminCredentialsProc), typeof(AddProviderAdminCredentialsProcModel), Core.Interfaces.APIVersion.v5)]
    public class AddProviderAdminCredentialsProc : SetListObjProc<AddProviderAdminCredentialsProcModel, Provider>
    {
        /// <summary>
        /// Binds the process to the Provider object table; everything specific to this command
        /// lives in the model.
        /// </summary>
        public AddProviderAdminCredentialsProc(Context context) : base(context, RASObject.Provider) { }
    }
}
