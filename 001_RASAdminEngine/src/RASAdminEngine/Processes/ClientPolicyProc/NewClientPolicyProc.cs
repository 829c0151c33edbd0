/*
 * Creates a new client policy. The model copies its parameters onto the ClientRules object passed
 * to UpdateObject, and always forces the redirection mode to gateway SSL. The process first counts
 * the client rules that already exist and stores that count as the new policy's order. Only then
 * does it hand off to the generic list-object creation in its base, so the order is already on the
 * model when the base logic runs.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using ClientRulesPolicy = RASAdminEngine.Core.OutputModels.ClientRulesPolicy;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ClientPolicyProc
{
    public class NewClientPolicyProcModel : ListObjInputModel<ClientRules>
    {
        /// <summary>
        /// Defaults to true, so a new policy is enabled unless the caller passes false; the ??
        /// fallback in UpdateObject applies only if this is explicitly set to null.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; } = true;

        public NewClientPolicyProcModel()
        {
            m_Install = false;
        }

        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = true)]
        [ValidateLength()]
        public string Name { get => m_Name; set => m_Name = value; }


        [Parameter(Mandatory = false)]
        [ValidateDescription()]
        public string Description { get; set; }

        /// <summary>
        /// Not a cmdlet parameter; NewClientPolicyProc.BeginProcess fills it in before the model is
        /// used.
        /// </summary>
        internal uint Order { get; set; }

        public override bool UpdateObject(ClientRules model)
        {
            if (model == null)
                return false;

            // change flags all client rule should be SSL
            model.ClientPolicy.Redirection.Mode = ClientRulesPolicy.ConnectionMode.GatewaySSLMode;
            model.Enabled = Enabled ?? model.Enabled;
            model.Order = Order;

            if (!string.IsNullOrEmpty(Name))
                model.Name = Name;

            if (Description != null)
                model.Description = Description;

            return true;
        }


        public override string DefaultParameterSetName()
        {
            return "Name";
        }
    }


    [SignalRCommand("New", "ClientPolicy", typeof(NewClientPolicyProc), typeof(NewClientPolicyProcModel), APIVersion.v5)]
    public class NewClientPolicyProc : NewListObjProc<NewClientPolicyProcModel, ClientRules>
    {
        public NewClientPolicyProc(Context context) : base(context, RASObject.ClientRules)
        {
            this.ListsProcessHelper = new Core.Process.ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            IEnumerable<ClientRules> col = ListsProcessHelper.GetListOfListObj(RASObject.ClientRules).Cast<ClientRules>();

            // With three existing policies, the new one gets Order 3. The count is taken before
            // base.BeginProcess, so the value is already set when the base processes the model.
            this.InputModel.Order = (uint)col.Count();

            return base.BeginProcess();
        }
    }
}
