/*
 * Exposes a command that edits one existing admin credential on a provider, chosen by name
 * (optionally with a site) or by id. When UpdateObject receives the selected provider, it finds
 * the credential list for the provider's type and hands it to UpdateCredentials. UpdateCredentials
 * changes the entry whose username matches Username, in place. The process class ties this model
 * to provider objects and relies on its generic base class for the rest of the flow.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Interfaces;
using System;
using System.Security;
using System.Collections.Generic;
using System.Linq;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class SetProviderAdminCredentialsProcModel : ListObjInputModel<Core.OutputModels.Provider.Provider>
    {
        /// <summary>
        /// Name and Id belong to separate parameter sets, so a call selects the provider either by
        /// Name (with an optional SiteId) or by Id, not both.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Name")]
        [ValidateNotNullOrEmpty]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => m_Name; set => m_Name = value; }

        [Parameter(Mandatory = false, Position = 1, ParameterSetName = "Name")]
        [ValidateRange(1, uint.MaxValue)]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }

        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Id")]
        [ValidateRange(1, uint.MaxValue)]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set => m_Id = value; }
        /// <summary>
        /// Nullable so that leaving it out keeps the credential's current Enabled flag.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }
        [Parameter(Mandatory = true)]
        [ValidateLength(2, 60)]
        public string Username { get; set; }
        /// <summary>
        /// If NewUsername is left out or empty, the matched credential keeps its username.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(2, 60)]
        public string NewUsername { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength(2, 60)]
        public string Password { get; set; }
        /// <summary>
        /// Returns false only when the model is null; otherwise it edits a credential in place and
        /// returns true, or throws when no credential matches.
        /// </summary>
        public override bool UpdateObject(Core.OutputModels.Provider.Provider model)
        {
            if (model == null)
                return false;
            // AVD providers keep their admin credentials inside VDIAzureCloudInfo; every other
            // provider type is read as ProviderVDIPushCredentials.
            if (model.Type == Core.OutputModels.Provider.ProviderMajorType.AVD)
            {
                UpdateCredentials((model as Core.OutputModels.Provider.AVDProvider).VDIAzureCloudInfo.AdminCredentials);
            }
            else
            {
                UpdateCredentials((model as Core.OutputModels.Provider.ProviderVDIPushCredentials).AdminCredentials);
            }
            
            return true;
        }
        private void UpdateCredentials(List<Core.OutputModels.Provider.AdminCredential> adminCredentials)
        {
            // Both sides are lower-cased, so the match ignores case: Username "Admin" finds a
            // stored "admin". If several entries match, only the first in list order is edited.
            var credential = adminCredentials.Where(x => x.Username.ToLower() == Username.ToLower()).FirstOrDefault();
            if (null == credential)
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_ENTRY_NOT_FOUND_IN_ADMINCREDENTIALS_LIST);
            // A null Enabled falls back to the credential's own value, so the flag changes only
            // when it is supplied.
            credential.Enabled = Enabled.GetValueOrDefault(credential.Enabled);
            if (!String.IsNullOrEmpty(NewUsername))
                credential.Username = NewUsername;
            if (!String.IsNullOrEmpty(Password))
                credential.Password = Password;
        }
    }

    /// <summary>
    /// Registers Set/ProviderAdminCredentials for API v5 and pairs this process with its input
    /// model.
    /// </summary>
    [SignalRCommand("Set", "ProviderAdminCredentials", typeof(SetProviderAdminCredentialsProc), typeof(SetProviderAdminCredentialsProcModel), APIVersion.v5)]
    public class SetProviderAdminCredentialsProc : SetListObjProc<SetProviderAdminCredentialsProcModel, Core.OutputModels.Provider.Provider>
    {
        public SetProviderAdminCredentialsProc(RASAdminEngine.Core.Context context) : base(context, RASObject.Provider)
        {
        }
    }
}
