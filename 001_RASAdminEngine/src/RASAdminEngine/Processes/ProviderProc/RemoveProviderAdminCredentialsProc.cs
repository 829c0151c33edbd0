/*
 * Removes one admin credential entry, matched by user name, from a provider. The model selects the
 * provider by name, with an optional site, or by ID. It overrides UpdateObject, which receives the
 * Provider object. For AVD providers the credential list is read from the Azure cloud info, and
 * for other providers from the push credentials. The first entry whose user name matches
 * case-insensitively is then deleted.
 */
using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using System.Linq;
using RASAdminEngine.Processes.AgentProc;
using RASAdminEngine.Processes.SiteProc;
using RASAdminEngine.Processes.TenantProc;
using Parameter = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class RemoveProviderAdminCredentialsProcModel : ListObjInputModel<Provider>
    {
        /// <summary>
        /// The new modifier hides the inherited property so these parameter attributes apply, while
        /// reading and writing the inherited m_Name field.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = ListObjParameterSet.Name)]
        [ValidateNotNullOrEmpty]
        [RASAdminEngine.Core.Attributes.RASOptions(ObjectSelector = true)]
        public new string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(Mandatory = false, Position = 1, ParameterSetName = ListObjParameterSet.Name)]
        [ValidateRange]
        [RASAdminEngine.Core.Attributes.RASOptions(ObjectSelector = true)]
        public new uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        [Parameter(Mandatory = true, Position = 0, ParameterSetName = ListObjParameterSet.Id)]
        [ValidateRange]
        [RASAdminEngine.Core.Attributes.RASOptions(ObjectSelector = true)]
        public new uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [Parameter(Mandatory = true)]
        public string Username { get; set; }

        /// <summary>
        /// Returns false without changes when no provider object is supplied, and true after a
        /// removal.
        /// </summary>
        public override bool UpdateObject(Provider model)
        {
            if (model == null)
            {
                return false;
            }

            // AVD providers keep their credentials under VDIAzureCloudInfo. Every other type is
            // cast to ProviderVDIPushCredentials.
            if (model.Type == ProviderMajorType.AVD)
            {
                RemoveCredentials(((AVDProvider)model).VDIAzureCloudInfo.AdminCredentials);
            }
            else
            {
                RemoveCredentials(((ProviderVDIPushCredentials)model).AdminCredentials);
            }

            return true;
        }

        private void RemoveCredentials(List<AdminCredential> adminCredentials)
        {
            // Both names are lowered before comparing, so "Admin" matches "admin". Only the first
            // match is taken, so a duplicate entry stays in the list.
            var credentials = adminCredentials.Where(x => x.Username.ToLower() == Username.ToLower())
                .FirstOrDefault();
            // An unknown user name throws, which leaves the list unchanged.
            if (credentials == null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists,
                    ResourceName.IDS_ENTRY_NOT_FOUND_IN_ADMINCREDENTIALS_LIST);
            }
            // Removes the entry from the provider's own list, so the change is carried in the
            // model object passed to UpdateObject.
            adminCredentials.Remove(credentials);
        }
    }

    [RASAdminEngine.Core.Attributes.SignalRCommand("Remove", "ProviderAdminCredentials", typeof(RemoveProviderAdminCredentialsProc), typeof(RemoveProviderAdminCredentialsProcModel),RASAdminEngine.Core.Interfaces.APIVersion.v5)]
    public class RemoveProviderAdminCredentialsProc : SetListObjProc<
        RemoveProviderAdminCredentialsProcModel, Provider>
    {
        public RemoveProviderAdminCredentialsProc(RASAdminEngine.Core.Context context)
            : base(context, RASObject.Provider)
        {
        }
    }
}
