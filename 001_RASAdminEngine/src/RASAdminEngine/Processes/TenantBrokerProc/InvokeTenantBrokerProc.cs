/*
 * Joins a site to a tenant broker or removes that join, as one Invoke/TenantBroker command with
 * two parameter sets. The model carries the join details: hash key, broker address, tenant name
 * and public addresses. It can copy these onto a TenantBroker object. The process first resolves
 * the site id, then branches on the parameter set the caller used and passes the work to
 * TenantBrokerProcessHelper. Neither branch produces data, so the command always yields null.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using Newtonsoft.Json;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System.Management.Automation;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Tenant;

namespace RASAdminEngine.Processes.TenantBrokerProc
{
    public class InvokeTenantBrokerProcModel : BaseInputModel<TenantBroker>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        #region Parameter Sets
        /// <summary>
        /// Join and Unjoin are each mandatory in their own parameter set, so a call selects one of
        /// them. BeginProcess switches on the set name rather than on the switch values.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Join")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Join { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "Join")]
        [ValidateLength]
        public string HashKey { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Join")]
        [ValidateLength]
        public string TenantBroker { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Join")]
        [ValidateLength]
        public string TenantName { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Join")]
        [ValidateLength(1, 260)]
        public string PublicDomainAddresses { get; set; }
        [Parameter(Mandatory = true, ParameterSetName = "Unjoin")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Unjoin { get; set; }
        #endregion

        /// <summary>
        /// Copies every join field onto the model without checking for empty values, so a field
        /// left unset writes null over the model's value. Returns false only when the model is
        /// null.
        /// </summary>
        public override bool UpdateObject(TenantBroker model)
        {
            if (model == null)
                return false;
            model.HashKey = HashKey;
            model.Address = TenantBroker;
            model.Name = TenantName;
            model.PublicAddress = PublicDomainAddresses;
            return true;
        }
    }

    [SignalRCommand("Invoke", "TenantBroker", typeof(InvokeTenantBrokerProc), typeof(InvokeTenantBrokerProcModel), APIVersion.v5)]
    public class InvokeTenantBrokerProc : BaseProcess<InvokeTenantBrokerProcModel>
    {
        #region Constructors
        public InvokeTenantBrokerProc(IContext context) : base(context)
        {
            TenantBrokerProcessHelper = new TenantBrokerProcessHelper(CurrentSession);
        }
        #endregion
        #region Fields
        private readonly TenantBrokerProcessHelper TenantBrokerProcessHelper;
        #endregion

        protected override object BeginProcess()
        {
            // Zero in the unsigned SiteId means none was given, so both branches act on the
            // session's current site.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            // A parameter set name other than Join or Unjoin falls through without calling the
            // helper.
            switch (InputModel.ParameterSetName)
            {
                case "Join":
                    TenantBrokerProcessHelper.JoinTenantBroker(InputModel.SiteId, InputModel.HashKey, InputModel.TenantBroker, InputModel.TenantName, InputModel.PublicDomainAddresses);
                    break;
                case "Unjoin":
                    // The Unjoin set carries no broker details, so only the site and the default
                    // type of a new TenantBroker are passed on.
                    TenantBrokerProcessHelper.UnjoinTenantBroker(InputModel.SiteId, new TenantBroker().GetDefaultType());
                    break;
            }
            return null;
        }
    }
}
